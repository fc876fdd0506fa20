/*
 * Maps rows of the Orders table to Orders entities and back using Dapper extension methods on
 * IDbConnection, with sync and async variants of most operations. Every method takes a connection
 * from the inherited connection property inside a using block, opens it, runs one statement or
 * batch, and closes it, so no connection is shared between calls. Read methods share one explicit
 * column list, and write methods bind the same columns by name from an Orders instance. Several
 * methods take a raw SQL fragment from the caller and append it after "WHERE 1=1", so the caller
 * supplies both the condition text and its parameter object.
 */
using Dapper;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Calratec.Framework.Domain.Dao
{
	/// <summary>
	/// 订单表
	/// </summary>
	public class OrdersDao : RepositoryBase<Orders>
	{
		#region 实现继承接口

		#region 非悲观打法

		#region 获取一个对象实体

		/// <summary>
		/// 获取一个对象实体
		/// </summary>
		/// <param name="Id"></param>
		/// <returns>订单表</returns>
		public Orders Single(string Id)
		{
			// This placeholder is replaced by the query result, so a missing Id yields null rather
			// than an empty Orders.
			Orders model = new Orders();
			// Disposing the connection at the end of the using block also releases it if the query
			// throws before Close is reached.
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders " +
							"WHERE Id=@Id ";
				// Dapper's QuerySingleOrDefault returns null when no row matches and throws when
				// more than one row matches, so this relies on Id being unique in the table.
				model = conn.QuerySingleOrDefault<Orders>(sql, new { Id = Id });
				conn.Close();
			}
			return model;
		}
		/// <summary>
		/// 获取一个对象实体
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns>订单表</returns>
		public Orders Singles(string query, object parameters = null)
		{
			// The placeholder is overwritten, so callers get null when the condition matches
			// nothing.
			Orders model = new Orders();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// "top 1" limits the result to at most one row, so QuerySingleOrDefault cannot
				// throw on several matches. Without an ORDER BY in the fragment, which row comes
				// back is up to the database. The fragment must start with a connector, e.g. " AND
				// Code=@Code" with new { Code = "A1" } gives "WHERE 1=1  AND Code=@Code".
				string sql = "SELECT  top 1 " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders " +
							"WHERE 1=1 " + query;
				// Parameters are bound by name from the properties of the anonymous or typed
				// object that the caller passes.
				model = conn.QuerySingleOrDefault<Orders>(sql, parameters);
				conn.Close();
			}
			return model;
		}

		/// <summary>
		/// 获取一个对象实体
		/// </summary>
		/// <param name="Id"></param>
		/// <returns>订单表</returns>
		public async Task<Orders> SingleAsync(string Id)
		{
			// As in Single, a miss returns null, because this initial value is replaced by the
			// awaited result.
			Orders model = new Orders();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders " +
							"WHERE Id=@Id ";
				// The same single-row rule applies here: zero rows give null and more than one row
				// throws.
				model = await conn.QuerySingleOrDefaultAsync<Orders>(sql, new { Id = Id });
				conn.Close();
			}
			return model;
		}

		#endregion

		#region 获取所有实体
		/// <summary>
		/// 获取所有实体
		/// </summary>
		/// <returns>订单表集合</returns>
		public override IEnumerable<Orders> GetAll()
		{
			// The list is filled from a buffered Dapper query, so it can still be enumerated after
			// the connection closes.
			IEnumerable<Orders> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders";
				// Dapper buffers by default and reads every row into memory before returning, so
				// this loads the whole table.
				list = conn.Query<Orders>(sql);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// 获取所有实体
		/// </summary>
		/// <returns>订单表集合</returns>
		public override async Task<IEnumerable<Orders>> GetAllAsync()
		{
			IEnumerable<Orders> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders ";
				// QueryAsync also buffers all rows before the task completes, which is why the
				// list is usable after Close.
				list = await conn.QueryAsync<Orders>(sql);
				conn.Close();
			}
			return list;
		}
		#endregion

		#region 获取总记录数

		/// <summary>
		/// 获取总记录数
		/// </summary>
		/// <returns>总记录数</returns>
		public override int Count()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// COUNT(1) counts every row regardless of column values, and ExecuteScalar
				// converts the single result cell to int.
				string sql = "SELECT COUNT(1) FROM Orders ";
				rel = conn.ExecuteScalar<int>(sql);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 获取总记录数
		/// </summary>
		/// <returns>总记录数</returns>
		public override async Task<int> CountAsync()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT COUNT(1) FROM Orders ";
				// Returns the same full-table count as Count without blocking the calling thread
				// during the round trip.
				rel = await conn.ExecuteScalarAsync<int>(sql);
				conn.Close();
			}
			return rel;
		}
		#endregion

		#region 根据条件获取数据集合

		/// <summary>
		/// 根据条件获取数据集合
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns>订单表集合</returns>
		public override IEnumerable<Orders> Query(string query, object parameters = null)
		{
			IEnumerable<Orders> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();

				// "WHERE 1=1" lets an empty fragment return every row, and lets a non-empty
				// fragment start with AND, e.g. " AND Status=@Status" with new { Status = 2 }.
				string sql = "SELECT " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders " +
							"WHERE 1=1 " + query;
				// The result is buffered, so it stays valid after the connection is closed below.
				list = conn.Query<Orders>(sql, parameters);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// 根据条件获取数据集合
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns>订单表集合</returns>
		public IEnumerable<Orders> Querys(string query, object parameters = null)
		{
			IEnumerable<Orders> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();

				// Returns at most five matching rows. Unless the fragment ends with an ORDER BY,
				// which five is not fixed.
				string sql = "SELECT  top 5 " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders " +
							"WHERE 1=1 " + query;
				list = conn.Query<Orders>(sql, parameters);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// 根据条件获取数据集合分页
		/// </summary>
		/// <param name="query"></param>
		/// <param name="pages"></param>
		/// <param name="order"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public IEnumerable<Orders> QueryPage(string query,string pages,string order, out int count, object parameters = null)
		{
			IEnumerable<Orders> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// The count uses the same filter as the page query but no order or paging, so it
				// is the total number of matching rows used to work out the page count.
				var sqlc = "select count(1) from Orders where 1=1" + query;
				// The out value is assigned before the page query runs, so it holds the total even
				// though the page itself may hold fewer rows.
				count = conn.ExecuteScalar<int>(sqlc, parameters);
				// The pieces are appended as filter, then order, then paging, so the order clause
				// must come before any paging clause, e.g. order " ORDER BY CreateTime DESC" and
				// pages " OFFSET 20 ROWS FETCH NEXT 10 ROWS ONLY" return rows 21 to 30.
				string sql = "SELECT " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders " +
							"WHERE 1=1 " + query + order + pages;
				// The same parameter object serves both statements, so every placeholder in the
				// fragment must be bound by it.
				list = conn.Query<Orders>(sql, parameters);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// 根据条件获取数据集合
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns>订单表集合</returns>
		public override async Task<IEnumerable<Orders>> QueryAsync(string query, object parameters = null)
		{
			IEnumerable<Orders> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();

				// Builds the same statement as the synchronous Query, so the fragment rules are
				// the same: start with AND, or be empty for all rows.
				string sql = "SELECT " +
							"Id,Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId " +
							"FROM Orders " +
							"WHERE 1=1 " + query;
				// The using block disposes the connection after the buffered rows have been read.
				list = await conn.QueryAsync<Orders>(sql, parameters);
			}
			return list;
		}
		#endregion

		#region 执行存储过程

		/// <summary>
		/// 执行存储过程
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns>是否成功</returns>
		public override int Execute(string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();

				string sql = query;
				// Dapper runs the text as a plain command and returns the affected row count
				// reported by the database.
				rel = conn.Execute(query, parameters);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 执行存储过程
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns>是否成功</returns>
		public override async Task<int> ExecuteAsync(string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();

				string sql = query;
				// The awaited value is the affected row count, the same as in Execute.
				rel = await conn.ExecuteAsync(sql, parameters);
				conn.Close();
			}
			return rel;
		}
		#endregion

		#region 执行Insert

		/// <summary>
		/// 执行Insert
		/// </summary>
		/// <param name="entity"></param>
		/// <returns>是否成功</returns>
		public override int Insert(Orders entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// Id is inserted from the entity like every other column, so the caller must set
				// it before calling, and a duplicate Id fails if the column is a key.
				string sql = "INSERT INTO [Orders] (" +
							"Id,				Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId" +
							") VALUES(" +
							"@Id,				@Code,@CodeExt,@Groups,@Types,@Status,@CreateTime,@RecName,@RecTel,@RecZip,@RecProvince,@RecCity,@RecArea,@RecStreet,@RecAddress,@RecAddressx,@RecTimes,@RecNum,@RecTimee,@RecExt,@WayTime,@WayName,@WayCode,@WayCost,@PayTime,@PayCode,@PayName,@PayNo,@CostPrice,@TolCost,@CouponId,@CouponCost,@CouponTitle,@Score,@ScoreCost,@Discount,@Brief,@Title,@FinishTime,@CancelTime,@InvoiceId,@Invoice,@AfterStatus,@AfterTime,@AfterDate,@AfterMessage,@AfterRemarks,@AfterRefund,@Remarks,@Platform,@ImgurlArray,@ExtFlag,@ExtMore,@Ext,@NickName,@AvatarUrl,@UserId,@Counts,@UnionId" +
							")";
				// Dapper binds each @Name to the entity property of the same name. The result is
				// the inserted row count, which is 1 on success.
				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 执行Insert
		/// </summary>
		/// <param name="entity"></param>
		/// <returns>是否成功</returns>
		public override async Task<int> InsertAsync(Orders entity)
		{

			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "INSERT INTO [Orders] (" +
							"Id,				Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId" +
							") VALUES(" +
							"@Id,				@Code,@CodeExt,@Groups,@Types,@Status,@CreateTime,@RecName,@RecTel,@RecZip,@RecProvince,@RecCity,@RecArea,@RecStreet,@RecAddress,@RecAddressx,@RecTimes,@RecNum,@RecTimee,@RecExt,@WayTime,@WayName,@WayCode,@WayCost,@PayTime,@PayCode,@PayName,@PayNo,@CostPrice,@TolCost,@CouponId,@CouponCost,@CouponTitle,@Score,@ScoreCost,@Discount,@Brief,@Title,@FinishTime,@CancelTime,@InvoiceId,@Invoice,@AfterStatus,@AfterTime,@AfterDate,@AfterMessage,@AfterRemarks,@AfterRefund,@Remarks,@Platform,@ImgurlArray,@ExtFlag,@ExtMore,@Ext,@NickName,@AvatarUrl,@UserId,@Counts,@UnionId" +
							")";
				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 执行Insert
		/// </summary>
		/// <param name="entity"></param>
		/// <returns>是否成功</returns>
		public override int InsertAndGetId(Orders entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// The trailing SELECT SCOPE_IDENTITY() runs in the same batch, so it reports the
				// identity value produced by this insert in this scope and not by other sessions.
				string sql = "INSERT INTO [Orders] (" +
							"Id,				Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId" +
							") VALUES(" +
							"@Id,				@Code,@CodeExt,@Groups,@Types,@Status,@CreateTime,@RecName,@RecTel,@RecZip,@RecProvince,@RecCity,@RecArea,@RecStreet,@RecAddress,@RecAddressx,@RecTimes,@RecNum,@RecTimee,@RecExt,@WayTime,@WayName,@WayCode,@WayCost,@PayTime,@PayCode,@PayName,@PayNo,@CostPrice,@TolCost,@CouponId,@CouponCost,@CouponTitle,@Score,@ScoreCost,@Discount,@Brief,@Title,@FinishTime,@CancelTime,@InvoiceId,@Invoice,@AfterStatus,@AfterTime,@AfterDate,@AfterMessage,@AfterRemarks,@AfterRefund,@Remarks,@Platform,@ImgurlArray,@ExtFlag,@ExtMore,@Ext,@NickName,@AvatarUrl,@UserId,@Counts,@UnionId" +
							") Select SCOPE_IDENTITY();";
				// ExecuteScalar reads the first cell of the first result set, which is the
				// SCOPE_IDENTITY value converted to int.
				rel = conn.ExecuteScalar<int>(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 执行Insert
		/// </summary>
		/// <param name="entity"></param>
		/// <returns>是否成功</returns>
		public override async Task<int> InsertAndGetIdAsync(Orders entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "INSERT INTO [Orders] (" +
							"Id,				Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId" +
							") VALUES(" +
							"@Id,				@Code,@CodeExt,@Groups,@Types,@Status,@CreateTime,@RecName,@RecTel,@RecZip,@RecProvince,@RecCity,@RecArea,@RecStreet,@RecAddress,@RecAddressx,@RecTimes,@RecNum,@RecTimee,@RecExt,@WayTime,@WayName,@WayCode,@WayCost,@PayTime,@PayCode,@PayName,@PayNo,@CostPrice,@TolCost,@CouponId,@CouponCost,@CouponTitle,@Score,@ScoreCost,@Discount,@Brief,@Title,@FinishTime,@CancelTime,@InvoiceId,@Invoice,@AfterStatus,@AfterTime,@AfterDate,@AfterMessage,@AfterRemarks,@AfterRefund,@Remarks,@Platform,@ImgurlArray,@ExtFlag,@ExtMore,@Ext,@NickName,@AvatarUrl,@UserId,@Counts,@UnionId" +
							") Select SCOPE_IDENTITY();";
				// Same batch as InsertAndGetId, awaited. The scalar comes back as the task result.
				rel = await conn.ExecuteScalarAsync<int>(sql, entity);
				conn.Close();
			}
			return rel;
		}

		#endregion

		#region 执行批量Insert

		/// <summary>
		/// 执行Insert
		/// </summary>
		/// <param name="entities"></param>
		/// <returns>是否成功</returns>
		public override int BatchAdd(IEnumerable<Orders> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// One parameterised statement is reused for every entity in the batch.
				string sql = "INSERT INTO [Orders] (" +
							"Id,				Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId" +
							") VALUES(" +
							"@Id,				@Code,@CodeExt,@Groups,@Types,@Status,@CreateTime,@RecName,@RecTel,@RecZip,@RecProvince,@RecCity,@RecArea,@RecStreet,@RecAddress,@RecAddressx,@RecTimes,@RecNum,@RecTimee,@RecExt,@WayTime,@WayName,@WayCode,@WayCost,@PayTime,@PayCode,@PayName,@PayNo,@CostPrice,@TolCost,@CouponId,@CouponCost,@CouponTitle,@Score,@ScoreCost,@Discount,@Brief,@Title,@FinishTime,@CancelTime,@InvoiceId,@Invoice,@AfterStatus,@AfterTime,@AfterDate,@AfterMessage,@AfterRemarks,@AfterRefund,@Remarks,@Platform,@ImgurlArray,@ExtFlag,@ExtMore,@Ext,@NickName,@AvatarUrl,@UserId,@Counts,@UnionId" +
							")";
				// Given a sequence, Dapper runs the insert once per element and sums the affected
				// counts, e.g. three orders return 3. No transaction wraps the loop, so rows
				// inserted before a failing element stay in the table.
				rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 执行Insert
		/// </summary>
		/// <param name="entities"></param>
		/// <returns>是否成功</returns>
		public override async Task<int> BatchAddAsync(IEnumerable<Orders> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "INSERT INTO [Orders] (" +
							"Id,				Code,CodeExt,Groups,Types,Status,CreateTime,RecName,RecTel,RecZip,RecProvince,RecCity,RecArea,RecStreet,RecAddress,RecAddressx,RecTimes,RecNum,RecTimee,RecExt,WayTime,WayName,WayCode,WayCost,PayTime,PayCode,PayName,PayNo,CostPrice,TolCost,CouponId,CouponCost,CouponTitle,Score,ScoreCost,Discount,Brief,Title,FinishTime,CancelTime,InvoiceId,Invoice,AfterStatus,AfterTime,AfterDate,AfterMessage,AfterRemarks,AfterRefund,Remarks,Platform,ImgurlArray,ExtFlag,ExtMore,Ext,NickName,AvatarUrl,UserId,Counts,UnionId" +
							") VALUES(" +
							"@Id,				@Code,@CodeExt,@Groups,@Types,@Status,@CreateTime,@RecName,@RecTel,@RecZip,@RecProvince,@RecCity,@RecArea,@RecStreet,@RecAddress,@RecAddressx,@RecTimes,@RecNum,@RecTimee,@RecExt,@WayTime,@WayName,@WayCode,@WayCost,@PayTime,@PayCode,@PayName,@PayNo,@CostPrice,@TolCost,@CouponId,@CouponCost,@CouponTitle,@Score,@ScoreCost,@Discount,@Brief,@Title,@FinishTime,@CancelTime,@InvoiceId,@Invoice,@AfterStatus,@AfterTime,@AfterDate,@AfterMessage,@AfterRemarks,@AfterRefund,@Remarks,@Platform,@ImgurlArray,@ExtFlag,@ExtMore,@Ext,@NickName,@AvatarUrl,@UserId,@Counts,@UnionId" +
							")";
				// Runs one insert per element, as in BatchAdd, and returns the summed row count.
				rel = await conn.ExecuteAsync(sql, entities);
				conn.Close();
			}
			return rel;
		}

		#endregion

		#region 执行Update

		/// <summary>
		/// 执行Update
		/// </summary>
		/// <param name="entity"></param>
		/// <returns>是否成功</returns>
		public override int Update(Orders entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// Every column except Id is overwritten from the entity, so properties left unset
				// on the entity replace the stored values with their defaults or nulls. Id only
				// picks the row.
				string sql = "UPDATE [Orders] SET " +
							"			Code = @Code," +
							"			CodeExt = @CodeExt," +
							"			Groups = @Groups," +
							"			Types = @Types," +
							"			Status = @Status," +
							"			CreateTime = @CreateTime," +
							"			RecName = @RecName," +
							"			RecTel = @RecTel," +
							"			RecZip = @RecZip," +
							"			RecProvince = @RecProvince," +
							"			RecCity = @RecCity," +
							"			RecArea = @RecArea," +
							"			RecStreet = @RecStreet," +
							"			RecAddress = @RecAddress," +
							"			RecAddressx = @RecAddressx," +
							"			RecTimes = @RecTimes," +
							"			RecNum = @RecNum," +
							"			RecTimee = @RecTimee," +
							"			RecExt = @RecExt," +
							"			WayTime = @WayTime," +
							"			WayName = @WayName," +
							"			WayCode = @WayCode," +
							"			WayCost = @WayCost," +
							"			PayTime = @PayTime," +
							"			PayCode = @PayCode," +
							"			PayName = @PayName," +
							"			PayNo = @PayNo," +
							"			CostPrice = @CostPrice," +
							"			TolCost = @TolCost," +
							"			CouponId = @CouponId," +
							"			CouponCost = @CouponCost," +
							"			CouponTitle = @CouponTitle," +
							"			Score = @Score," +
							"			ScoreCost = @ScoreCost," +
							"			Discount = @Discount," +
							"			Brief = @Brief," +
							"			Title = @Title," +
							"			FinishTime = @FinishTime," +
							"			CancelTime = @CancelTime," +
							"			InvoiceId = @InvoiceId," +
							"			Invoice = @Invoice," +
							"			AfterStatus = @AfterStatus," +
							"			AfterTime = @AfterTime," +
							"			AfterDate = @AfterDate," +
							"			AfterMessage = @AfterMessage," +
							"			AfterRemarks = @AfterRemarks," +
							"			AfterRefund = @AfterRefund," +
							"			Remarks = @Remarks," +
							"			Platform = @Platform," +
							"			ImgurlArray = @ImgurlArray," +
							"			ExtFlag = @ExtFlag," +
							"			ExtMore = @ExtMore," +
							"			Ext = @Ext," +
							"			NickName = @NickName," +
							"			AvatarUrl = @AvatarUrl," +
							"			UserId = @UserId," +
							"			Counts = @Counts," +
							"			UnionId = @UnionId" +
							"		WHERE Id=@Id ";
				// Returns the number of rows updated, so 0 means no row had the entity's Id.
				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 执行Update
		/// </summary>
		/// <param name="entity"></param>
		/// <returns>是否成功</returns>
		public override async Task<int> UpdateAsync(Orders entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "UPDATE [Orders] SET " +
							"			Code = @Code," +
							"			CodeExt = @CodeExt," +
							"			Groups = @Groups," +
							"			Types = @Types," +
							"			Status = @Status," +
							"			CreateTime = @CreateTime," +
							"			RecName = @RecName," +
							"			RecTel = @RecTel," +
							"			RecZip = @RecZip," +
							"			RecProvince = @RecProvince," +
							"			RecCity = @RecCity," +
							"			RecArea = @RecArea," +
							"			RecStreet = @RecStreet," +
							"			RecAddress = @RecAddress," +
							"			RecAddressx = @RecAddressx," +
							"			RecTimes = @RecTimes," +
							"			RecNum = @RecNum," +
							"			RecTimee = @RecTimee," +
							"			RecExt = @RecExt," +
							"			WayTime = @WayTime," +
							"			WayName = @WayName," +
							"			WayCode = @WayCode," +
							"			WayCost = @WayCost," +
							"			PayTime = @PayTime," +
							"			PayCode = @PayCode," +
							"			PayName = @PayName," +
							"			PayNo = @PayNo," +
							"			CostPrice = @CostPrice," +
							"			TolCost = @TolCost," +
							"			CouponId = @CouponId," +
							"			CouponCost = @CouponCost," +
							"			CouponTitle = @CouponTitle," +
							"			Score = @Score," +
							"			ScoreCost = @ScoreCost," +
							"			Discount = @Discount," +
							"			Brief = @Brief," +
							"			Title = @Title," +
							"			FinishTime = @FinishTime," +
							"			CancelTime = @CancelTime," +
							"			InvoiceId = @InvoiceId," +
							"			Invoice = @Invoice," +
							"			AfterStatus = @AfterStatus," +
							"			AfterTime = @AfterTime," +
							"			AfterDate = @AfterDate," +
							"			AfterMessage = @AfterMessage," +
							"			AfterRemarks = @AfterRemarks," +
							"			AfterRefund = @AfterRefund," +
							"			Remarks = @Remarks," +
							"			Platform = @Platform," +
							"			ImgurlArray = @ImgurlArray," +
							"			ExtFlag = @ExtFlag," +
							"			ExtMore = @ExtMore," +
							"			Ext = @Ext," +
							"			NickName = @NickName," +
							"			AvatarUrl = @AvatarUrl," +
							"			UserId = @UserId," +
							"			Counts = @Counts," +
							"			UnionId = @UnionId" +
							"		WHERE Id=@Id ";
				// Returns the same row count as Update, 0 when Id is not found.
				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}
		#endregion

		#region 执行Delete

		/// <summary>
		/// 执行Delete
		/// </summary>
		/// <param name="Id"></param>
		/// <returns>是否成功</returns>
		public int Delete(string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// The Id parameter is a string, so this method serves the string-keyed table,
				// unlike the int-keyed base override.
				string sql = "DELETE FROM [Orders] WHERE Id = @Id ";
				// Returns the deleted row count, so a missing Id gives 0 rather than an error.
				rel = conn.Execute(sql, new { Id = Id });
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 执行Delete
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns>是否成功</returns>
		public int DeleteWhere(string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// Unlike the query methods there is no "1=1", so the fragment must be a full
				// condition without a leading AND, e.g. "Status=@Status".
				string sql = "DELETE FROM [Orders] WHERE  " + query;
				rel = conn.Execute(sql, parameters);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 执行Delete
		/// </summary>
		/// <param name="Id"></param>
		/// <returns>是否成功</returns>
		public async Task<int> DeleteAsync(string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "DELETE FROM [Orders] WHERE Id = @Id ";
				rel = await conn.ExecuteAsync(sql, new { Id = Id });
				conn.Close();
			}
			return rel;
		}
		#endregion

		#region 定制扩展

		/// <summary>
		/// 编辑是否显示
		/// </summary>
		/// <param name="Id"></param>
		/// <returns>是否成功</returns>
		public int UpdateIsShow(string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// Toggles the flag in the database: 1 becomes 0, and any other value, including 0
				// or NULL, becomes 1. The result is the updated row count.
				string sql = "update Orders set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
				rel = conn.Execute(sql, new { Id = Id });
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 根据条件更新记录
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns>是否成功</returns>
		public int UpdateOrders(object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// The parameter object must expose both an Orders member and an Id member, because
				// they are bound by name.
				string sql = "update [Orders] set Orders=@Orders WHERE  Id=@Id";
				rel = conn.Execute(sql, parameters);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 查询返回DataTable --不用实体类建议系统内部调用，不用共有化
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns>DataTable表</returns>
		public DataTable QueryExcelTable(string query, object parameters = null)
		{
			DataTable dt = new DataTable();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// The query here is a complete statement, not a fragment, and the table's columns
				// are whatever that statement selects.
				IDataReader reader = conn.ExecuteReader(query, parameters);
				// DataTable.Load reads the reader to the end and builds the columns from its
				// schema, so the table is complete before the connection closes.
				dt.Load(reader);
				conn.Close();
			}
			return dt;
		}

		/// <summary>
		/// 添加到Excel
		/// </summary>
		/// <param name="dto"></param>
		/// <param name="userId"></param>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public string ExcelData(OrdersExcelDto dto, string userId, string query, object parameters = null)
		{
			string msg = "";
			List<OrdersDto> list = dto.List;
			// The lowercased names serve as both column names and parameter names, e.g.
			// "Code,RecName" gives "insert into [Orders] (code,recname) values (@code,@recname)".
			// A null ColumnSource throws here, before any connection is opened.
			List<string> sourcelist = dto.ColumnSource.ToLower().Split(',').ToList();
			List<string> namelist = dto.ColumnName.Split(',').ToList();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				using (IDbTransaction trans = conn.BeginTransaction())
				{
					try
					{
						// Passing the list makes Dapper run the insert once per OrdersDto, with
						// each named parameter taken from that element's properties. All of these
						// inserts share the transaction.
						conn.Execute($"insert into [Orders] ({string.Join(",", sourcelist)}) values (@{string.Join(",@", sourcelist)})", list, trans);
						// The commit is reached only if every row was inserted, so the import is
						// all or nothing.
						trans.Commit();
					}
					catch (Exception e)
					{
						// The rollback undoes every row already inserted in this call, and the
						// exception message is handed back in place of throwing.
						trans.Rollback();
						msg = e.Message;
					}
				}
				conn.Close();
			}
			// An empty string means the whole list was committed. Any other value is the message
			// of the exception that caused the rollback.
			return msg;
		}
		#endregion
		#endregion
		#endregion

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Orders>> GetAllPagedAsync(Func<Orders, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Orders, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Orders>> GetAllPagedAsync(Func<Orders, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new NotImplementedException();
        }

        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        public override Orders Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Orders> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
