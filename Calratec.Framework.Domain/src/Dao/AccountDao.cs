/*
 * Reads and writes rows of the Account table through Dapper, as a RepositoryBase<Account> keyed by
 * a string Id. Each method opens the connection it gets from CalratecDbConnection, runs one or
 * more SQL statements and disposes the connection when its using block ends, so no connection or
 * transaction is shared between calls. Several methods take a caller-built SQL fragment that is
 * appended after a fixed "WHERE 1=1" prefix, with values passed separately as Dapper parameters.
 * The remaining methods cover single-row lookups, inserts, updates and deletes, paging with a
 * separate total count, an Excel import inside a transaction, and a dashboard summary built from
 * user and order tables.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using System.Linq;
using Dapper;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{
	/// <summary>
	/// Repository for Account rows; the int-keyed base overrides are not the working lookup path,
	/// and the string-Id overloads (Single, SingleAsync, Delete, DeleteAsync) are the ones that hit
	/// the database.
	/// </summary>
	public class AccountDao: RepositoryBase<Account>
	{

		/// <summary>
        /// 获取单个对象
        /// </summary>
        /// <returns></returns>
        public Account Single(string Id)
        {
			// This instance is replaced by the query result, so callers get null rather than an
			// empty Account when no row has the given Id; Dapper's QuerySingleOrDefault throws if
			// more than one row matches.
			Account model = new Account();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						FROM Account 
						WHERE Id=@Id ";
                model = conn.QuerySingleOrDefault<Account>(sql, new { Id = Id });
                conn.Close();
            }
			return model;
        }


		/// <summary>
        /// 异步获取单个对象
        /// </summary>
        /// <returns></returns>
        public async Task<Account> SingleAsync(string Id)
        {
			// As in Single, the new Account is overwritten, and the awaited result is null when Id
			// matches nothing.
			Account model = new Account();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag 
						FROM Account 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<Account>(sql, new { Id = Id });
                conn.Close();
            }
			return model;
        }


        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Account> GetAll()
        {
			IEnumerable<Account> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag 
						FROM Account";
                // Dapper buffers Query results by default, so the list is fully read before the
                // connection closes and can be enumerated afterwards.
                list = conn.Query<Account>(sql);
                conn.Close();
            }
			return list;
        }


		/// <summary>
        /// 异步获取全部
        /// </summary>
        /// <returns></returns>
        public override async Task<IEnumerable<Account>> GetAllAsync()
        {
			IEnumerable<Account> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag 
						FROM Account ";
                // Returns every row with no limit; on an empty table the sequence is empty, not
                // null.
                list = await conn.QueryAsync<Account>(sql);
                conn.Close();
            }
			return list;
        }


		/// <summary>
        /// 异步后台分页
        /// </summary>
        /// <returns></returns>
        public override Task<IEnumerable<Account>> GetAllPagedAsync(Func<Account, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 异步后台分页
        /// </summary>
        /// <returns></returns>
        public override Task<IEnumerable<Account>> GetAllPagedAsync(Func<Account, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Account, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }


		/// <summary>
        /// 获取总记录数
        /// </summary>
        /// <returns></returns>
        public override int Count()
        {
            int count = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "SELECT COUNT(1) FROM Account ";
                // COUNT(1) always yields one row, so the result is 0 on an empty table rather than
                // null.
                count = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return count;
        }


		/// <summary>
        /// 异步总记录数
        /// </summary>
        /// <returns></returns>
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "SELECT COUNT(1) FROM Account ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Account> Query(string query, object parameters = null)
        {
			IEnumerable<Account> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The fragment is appended straight after "WHERE 1=1 ", so it must start with AND
                // or OR, for example query " AND Status=@Status" with parameters new { Status = 1
                // }; an empty string returns all rows.
                string sql = @"SELECT 
						Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						FROM Account 
						WHERE 1=1 " + query;
                list = conn.Query<Account>(sql, parameters);
                conn.Close();
            }
			return list;
        }

		/// <summary>
        /// 条件查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Account> QueryPage(string query, string pages,string order,out int count, object parameters = null)
        {
            IEnumerable<Account> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The count query has no space before the fragment, so query must begin with a
                // space (" AND ..."); it also ignores order and pages, so count is the total of
                // matching rows, not the page size.
                string sql = "select count(1) from Account where 1=1"+query ;
                count = conn.ExecuteScalar<int>(sql, parameters);

                // The fragment, then order, then pages are concatenated in that order, e.g. order
                // " ORDER BY CreateTime DESC" and pages " OFFSET 20 ROWS FETCH NEXT 10 ROWS ONLY"
                // give rows 21 to 30; each piece needs its own leading space.
                string sqlPage = @"SELECT 
						Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						FROM Account 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<Account>(sqlPage, parameters);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <returns></returns>
        public override async Task<IEnumerable<Account>> QueryAsync(string query, object parameters = null)
        {
			IEnumerable<Account> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Same column list and "WHERE 1=1 " prefix as the synchronous Query, so the same
                // fragment rules apply.
                string sql = @"SELECT 
						Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						FROM Account 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<Account>(sql, parameters);
            }
			return list;
        }

		/// <summary>
        /// 条件查询
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }


		/// <summary>
        /// 异步条件查询
        /// </summary>
        /// <returns></returns>
        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }


		/// <summary>
        /// 执行sql,可用于CUD 的操作 以及其他等语句
        /// </summary>
        /// <returns></returns>
        public override int Execute(string query, object parameters = null)
        {
            int count = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The text is run as given, with no table or prefix added, so callers supply a
                // full statement; the return value is the affected-row count Dapper reports.
                string sql = query;
                count = conn.Execute(sql, parameters);
                conn.Close();
            }
            return count;
        }


		/// <summary>
        /// 异步执行sql
        /// </summary>
        /// <returns></returns>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                // Asynchronous form of Execute with the same contract: full statement in,
                // affected-row count out.
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }


		/// <summary>
        /// 添加对象
        /// </summary>
        /// <returns></returns>
        public override int Insert(Account entity)
        {
			int count = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Every column including Id is inserted from the entity's matching properties, so
                // the caller must set Id before calling.
                string sql = @"INSERT INTO [Account] (
Id,							Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						) VALUES(
@Id,							@Password,@RealName,@NameEnglish,@Salt,@Status,@RoleId,@RoleIds,@Gender,@Birthday,@ServerTel,@Tel,@Email,@Remark,@LoginTime,@CreateName,@CreateTime,@CreateId,@Tag,@Ext,@Language,@IsShow,@MediaUrl,@MediaImage,@Imgurl,@Image,@OpenPrice,@Title,@Contact,@Address,@Addressx,@StartTime,@EndTime,@ProductNum,@CaseNum,@ExtFlag,@ExtMore,@ExtTag
						)";
                // Returns the number of rows inserted, normally 1 for a single entity.
                count = conn.Execute(sql, entity);
                conn.Close();
            }
			return count;
        }


		/// <summary>
        /// 异步添加对象
        /// </summary>
        /// <returns></returns>
        public override async Task<int> InsertAsync(Account entity)
        {
			int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Account] (
Id,							Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						) VALUES(
@Id,							@Password,@RealName,@NameEnglish,@Salt,@Status,@RoleId,@RoleIds,@Gender,@Birthday,@ServerTel,@Tel,@Email,@Remark,@LoginTime,@CreateName,@CreateTime,@CreateId,@Tag,@Ext,@Language,@IsShow,@MediaUrl,@MediaImage,@Imgurl,@Image,@OpenPrice,@Title,@Contact,@Address,@Addressx,@StartTime,@EndTime,@ProductNum,@CaseNum,@ExtFlag,@ExtMore,@ExtTag
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
			return rel;
        }


		/// <summary>
        /// 添加并返回自增Id
        /// </summary>
        /// <returns></returns>
        public override int InsertAndGetId(Account entity)
        {
            int id = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // SCOPE_IDENTITY runs in the same batch so it returns the identity generated by
                // this INSERT in this scope, not one produced elsewhere on the server.
                string sql = @"INSERT INTO [Account] (
Id,							Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						) VALUES(
@Id,							@Password,@RealName,@NameEnglish,@Salt,@Status,@RoleId,@RoleIds,@Gender,@Birthday,@ServerTel,@Tel,@Email,@Remark,@LoginTime,@CreateName,@CreateTime,@CreateId,@Tag,@Ext,@Language,@IsShow,@MediaUrl,@MediaImage,@Imgurl,@Image,@OpenPrice,@Title,@Contact,@Address,@Addressx,@StartTime,@EndTime,@ProductNum,@CaseNum,@ExtFlag,@ExtMore,@ExtTag
						) Select SCOPE_IDENTITY();";
                // ExecuteScalar returns the first column of the first row, here the SCOPE_IDENTITY
                // value, which Convert.ToInt32 turns into the returned int.
                id = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return id;
        }

        /// <summary>
        /// 异步添加并返回自增Id
        /// </summary>
        /// <returns></returns>
        public override async Task<int> InsertAndGetIdAsync(Account entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Account] (
Id,							Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						) VALUES(
@Id,							@Password,@RealName,@NameEnglish,@Salt,@Status,@RoleId,@RoleIds,@Gender,@Birthday,@ServerTel,@Tel,@Email,@Remark,@LoginTime,@CreateName,@CreateTime,@CreateId,@Tag,@Ext,@Language,@IsShow,@MediaUrl,@MediaImage,@Imgurl,@Image,@OpenPrice,@Title,@Contact,@Address,@Addressx,@StartTime,@EndTime,@ProductNum,@CaseNum,@ExtFlag,@ExtMore,@ExtTag
						) Select SCOPE_IDENTITY();";
                // Same conversion as InsertAndGetId, applied to the awaited scalar.
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }


		/// <summary>
        /// 批量添加
        /// </summary>
        /// <returns></returns>
        public override int BatchAdd(IEnumerable<Account> entities)
        {
			int count = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Account] (
Id,							Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						) VALUES(
@Id,							@Password,@RealName,@NameEnglish,@Salt,@Status,@RoleId,@RoleIds,@Gender,@Birthday,@ServerTel,@Tel,@Email,@Remark,@LoginTime,@CreateName,@CreateTime,@CreateId,@Tag,@Ext,@Language,@IsShow,@MediaUrl,@MediaImage,@Imgurl,@Image,@OpenPrice,@Title,@Contact,@Address,@Addressx,@StartTime,@EndTime,@ProductNum,@CaseNum,@ExtFlag,@ExtMore,@ExtTag
						)";
                // Given an enumerable, Dapper runs the INSERT once per element and sums the
                // affected rows; no transaction is passed, so rows already inserted stay if a
                // later one fails, and an empty sequence returns 0.
                count = conn.Execute(sql, entities);
                conn.Close();
            }
			return count;
        }


		/// <summary>
        /// 异步批量添加
        /// </summary>
        /// <returns></returns>
        public override async Task<int> BatchAddAsync(IEnumerable<Account> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Account] (
Id,							Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						) VALUES(
@Id,							@Password,@RealName,@NameEnglish,@Salt,@Status,@RoleId,@RoleIds,@Gender,@Birthday,@ServerTel,@Tel,@Email,@Remark,@LoginTime,@CreateName,@CreateTime,@CreateId,@Tag,@Ext,@Language,@IsShow,@MediaUrl,@MediaImage,@Imgurl,@Image,@OpenPrice,@Title,@Contact,@Address,@Addressx,@StartTime,@EndTime,@ProductNum,@CaseNum,@ExtFlag,@ExtMore,@ExtTag
						)";
                // Same per-element execution as BatchAdd, awaited; the result is the summed row
                // count.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
		
	

		/// <summary>
        /// 修改对象
        /// </summary>
        /// <returns></returns>
        public override int Update(Account entity)
        {
			int count = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// All columns except Id are overwritten from the entity, so properties left at
				// default values replace what is stored; Id only selects the row.
				string sql = @"UPDATE [Account] SET 
							Password = @Password,
							RealName = @RealName,
							NameEnglish = @NameEnglish,
							Salt = @Salt,
							Status = @Status,
							RoleId = @RoleId,
							RoleIds = @RoleIds,
							Gender = @Gender,
							Birthday = @Birthday,
							ServerTel = @ServerTel,
							Tel = @Tel,
							Email = @Email,
							Remark = @Remark,
							LoginTime = @LoginTime,
							CreateName = @CreateName,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							Tag = @Tag,
							Ext = @Ext,
							Language = @Language,
							IsShow = @IsShow,
							MediaUrl = @MediaUrl,
							MediaImage = @MediaImage,
							Imgurl = @Imgurl,
							Image = @Image,
							OpenPrice = @OpenPrice,
							Title = @Title,
							Contact = @Contact,
							Address = @Address,
							Addressx = @Addressx,
							StartTime = @StartTime,
							EndTime = @EndTime,
							ProductNum = @ProductNum,
							CaseNum = @CaseNum,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							ExtTag = @ExtTag
						WHERE Id=@Id ";
				// Returns 0 when no row has the entity's Id, which lets callers tell a missing row
				// from an update.
				count = conn.Execute(sql, entity);
				conn.Close();
			}
			return count;
        }


		/// <summary>
        /// 异步更新实体
        /// </summary>
        /// <returns></returns>
        public override async Task<int> UpdateAsync(Account entity)
        {
			int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Account] SET 
							Password = @Password,
							RealName = @RealName,
							NameEnglish = @NameEnglish,
							Salt = @Salt,
							Status = @Status,
							RoleId = @RoleId,
							RoleIds = @RoleIds,
							Gender = @Gender,
							Birthday = @Birthday,
							ServerTel = @ServerTel,
							Tel = @Tel,
							Email = @Email,
							Remark = @Remark,
							LoginTime = @LoginTime,
							CreateName = @CreateName,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							Tag = @Tag,
							Ext = @Ext,
							Language = @Language,
							IsShow = @IsShow,
							MediaUrl = @MediaUrl,
							MediaImage = @MediaImage,
							Imgurl = @Imgurl,
							Image = @Image,
							OpenPrice = @OpenPrice,
							Title = @Title,
							Contact = @Contact,
							Address = @Address,
							Addressx = @Addressx,
							StartTime = @StartTime,
							EndTime = @EndTime,
							ProductNum = @ProductNum,
							CaseNum = @CaseNum,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							ExtTag = @ExtTag
						WHERE Id=@Id ";
                // Same full-row overwrite as Update, keyed on Id, awaited.
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
			return rel;
        }


		/// <summary>
        /// 删除单挑记录
        /// </summary>
        /// <returns></returns>
        public int Delete(string Id)
        {
            int count = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "DELETE FROM [Account] WHERE Id = @Id ";
                // Returns 1 when the row existed and 0 when no row has that Id.
                count = conn.Execute(sql, new {Id = Id});
                conn.Close();
            }
            return count;
        }

		/// <summary>
        /// 条件删除
        /// </summary>
        /// <returns></returns>
        public int DeleteWhere(string query, object parameters = null)
        {
            int count = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The fragment follows "WHERE  " directly, so it must be a full condition such as
                // "Status=@Status" without a leading AND; it is the whole filter for the delete.
                string sql = "DELETE FROM [Account] WHERE  " + query;
                count = conn.Execute(sql, parameters);
                conn.Close();
            }
            return count;
        }
		/// <summary>
        /// 异步删除单条记录
        /// </summary>
        /// <returns></returns>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "DELETE FROM [Account] WHERE Id = @Id ";
                // Awaited form of Delete(string); 0 means no matching row.
                rel = await conn.ExecuteAsync(sql, new {Id = Id});
                conn.Close();
            }
            return rel;
        }

		/// <summary>
        /// 获取对象
        /// </summary>
        /// <returns></returns>
        public override Account Single(int id)
        {
            throw new NotImplementedException();
        }


		/// <summary>
        /// 异步获取单个对象
        /// </summary>
        /// <returns></returns>
        public override Task<Account> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }


		/// <summary>
        /// 删除单挑记录
        /// </summary>
        /// <returns></returns>
        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }


		/// <summary>
        /// 异步删除单条记录
        /// </summary>
        /// <returns></returns>
        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }


		/// <summary>
        /// 修改对象
        /// </summary>
        /// <returns></returns>
        public int UpdateIsShow(string Id)
        {
			int count = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// Flips the flag: a stored 1 becomes 0, and any other value, including 0 or NULL,
				// becomes 1, since NULL=1 is not true and falls to the ELSE branch.
				string sql = @"update Account set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
				count = conn.Execute(sql,new {Id = Id});
				conn.Close();
			}
			return count;
        }



        /// <summary>
        /// 修改Orders
        /// </summary>
        /// <returns></returns>
        public int UpdateOrders(object parameters = null)
        {
            int count = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The parameters object must expose both Orders and Id members, which Dapper binds
                // to @Orders and @Id by name.
                string sql = @"update [Account] set Orders=@Orders WHERE  Id=@Id";
                count = conn.Execute(sql, parameters);
                conn.Close();
            }
            return count;
        }

        /// <summary>
        /// 查询返回
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable dt = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The query is executed verbatim and DataTable.Load builds columns from the
                // reader's result set, so the table's shape follows whatever the SELECT returns.
                var reader = conn.ExecuteReader(query, parameters);
                dt.Load(reader);
                conn.Close();
            }
            return dt;
        }


        /// <summary>
        /// 处理Excel导入
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="userId"></param>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string ExcelData(AccountExcelDto dto, string userId, string query, object parameters = null)
        {

            string msg = "";
            // Each DTO in the list becomes one inserted row, with its values bound by name to the
            // parameters built from ColumnSource below.
            List<AccountDto> list = dto.List;
            // ColumnSource is lower-cased and split on commas, so "RealName,Tel" becomes the list
            // realname, tel used both as column names and parameter names.
            List<string> columnSource = (dto.ColumnSource.ToLower().Split(',')).ToList();
            List<string> columnName = (dto.ColumnName).Split(',').ToList();

            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // With columns realname and tel this builds "insert into [Account]
                        // (realname,tel) values (@realname,@tel)"; Dapper then runs it once per
                        // DTO in list inside the transaction.
                        conn.Execute($"insert into [Account] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", list, trans);
                        // Commit only runs after every row has been inserted, so either all rows
                        // from the import are stored or, on any exception, none are.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rollback undoes every row inserted so far, and the exception message
                        // becomes the return value; an empty string means the whole import
                        // succeeded.
                        trans.Rollback();
                        msg = ex.Message;
                    }
                }
                conn.Close();
            }

            return msg;
        }


        /// <summary>
        /// 条件查询
        /// </summary>
        /// <returns></returns>
        public AccountDto Singles(string query, object parameters = null)
        {
            AccountDto model = new AccountDto();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // TOP 1 keeps the result to at most one row; AvatarUrl and NickName come from the
                // first users row whose tel equals the account's tel, and are null when no user
                // matches.
                string sql = @"SELECT  top 1
			Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag ,
AvatarUrl=(select top 1 AvatarUrl  from users where  tel=Account.tel),
NickName=(select top 1 NickName   from  users  where tel=Account.tel)
						FROM Account 
						WHERE 1=1 " + query;
                // Returns null, not the new AccountDto created above, when the fragment matches no
                // account.
                model = conn.QuerySingleOrDefault<AccountDto>(sql, parameters);
                conn.Close();
            }
            return model;
        }

   

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AccountDto> QueryPages(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<AccountDto> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The count query has no table alias, so the fragment must use unqualified column
                // names to work in both this query and the aliased page query.
                string sql = "select count(1) from Account where 1=1" + query;
                count = conn.ExecuteScalar<int>(sql, parameters);

                // OrderNum and UserNum are computed per returned account as the number of orders
                // and users whose CreateId equals that account's Id.
                string sqlPage = @"SELECT 
OrderNum=(select count(1) from orders where CreateId=a.id),
UserNum=(select count(1) from users where CreateId=a.id),
						Id,Password,RealName,NameEnglish,Salt,Status,RoleId,RoleIds,Gender,Birthday,ServerTel,Tel,Email,Remark,LoginTime,CreateName,CreateTime,CreateId,Tag,Ext,Language,IsShow,MediaUrl,MediaImage,Imgurl,Image,OpenPrice,Title,Contact,Address,Addressx,StartTime,EndTime,ProductNum,CaseNum,ExtFlag,ExtMore,ExtTag
						FROM Account  a
						WHERE 1=1 " + query + order + pages;
                // The fragment, order and pages are appended in that order, exactly as in
                // QueryPage.
                list = conn.Query<AccountDto>(sqlPage, parameters);
                conn.Close();
            }
            return list;
        }

    /// <summary>
        /// 条件查询
        /// </summary>
        /// <returns></returns>
        public AccountDatalDto GetAccountData()
        {
            AccountDatalDto model = new AccountDatalDto();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                                // Runs as one statement returning one row of totals;
                                // DATEDIFF(month, CreateTime, GETDATE())=0 keeps only rows created
                                // in the current calendar month.
                                string sql = @"select 
UsersCount=( select count(1) from users  ),
UsersMonth=( select count(1) from users where  DATEDIFF(month,CreateTime,GETDATE())=0),
Users30=( select count(1) from users where status=30),
Users30Month=( select count(1) from account where status=30  and DATEDIFF(month,CreateTime,GETDATE())=0),
OrdersCount=( select count(1) from Orders  ),
OrdersMonth=( select count(1) from Orders where  DATEDIFF(month,CreateTime,GETDATE())=0),
TolCost=( select sum(tolCost+ScoreCost) from orders  ),
TolCostMonth=( select sum(tolCost+ScoreCost) from orders where  DATEDIFF(month,CreateTime,GETDATE())=0)";

                // The single summary row is mapped onto AccountCountsDto by column name, so the
                // aliases in the SELECT must match its property names.
                model.Counts = conn.QuerySingleOrDefault<AccountCountsDto>(sql, null);

                // Ranks up to ten users with status 30 by how many orders carry their id as
                // UnionId in the current calendar month; users with none still appear with a count
                // of 0.
                string sql2 = @"select top 10 NickName Title,Counts=(select count(1) from orders b where UnionId=a.id and DATEDIFF(month,b.CreateTime,GETDATE())=0) from users a where status=30 order by counts desc";
                model.AccountSpuDtoList = conn.Query<AccountSpuDto>(sql2);

                // DATEADD(day, -6, GETDATE()) starts the window at the current time six days ago,
                // so at 15:00 today the window begins at 15:00 six days back, not at midnight.
                string sql3 = @"select top 10 NickName Title,Counts=(select count(1) from orders b where UnionId=a.id and CreateTime >= DATEADD(day, -6, GETDATE())) from users a where status=30 order by counts desc";
                model.AccountSpuDto2List = conn.Query<AccountSpuDto>(sql3);

                // Counts all orders per year and month, labelled as year and month joined by a
                // hyphen with no zero padding and returned in the CreateName column.
                string sql4 = @"SELECT CONVERT(varchar(20),DATEPART(YEAR, CreateTime))+'-'+CONVERT(varchar(20),DATEPART(MONTH, CreateTime)) AS CreateName, COUNT(1) AS Counts
FROM orders
GROUP BY DATEPART(MONTH, CreateTime),DATEPART(YEAR, CreateTime)
ORDER BY CreateName
";
                model.AccountOrdDtoDtoList = conn.Query<AccountOrdDto>(sql4);

                // Same year-month grouping as the previous query, but sums TolCost per month
                // instead of counting orders.
                string sql5 = @"SELECT CONVERT(varchar(20),DATEPART(YEAR, CreateTime))+'-'+CONVERT(varchar(20),DATEPART(MONTH, CreateTime)) AS CreateName, sum(TolCost) AS TolCost
FROM orders
GROUP BY DATEPART(MONTH, CreateTime),DATEPART(YEAR, CreateTime)
ORDER BY CreateName
";
                model.AccountUsrDtoDtoList = conn.Query<AccountOrdDto>(sql5);

                // Counts orders per month and day over the last-six-days window; there is no ORDER
                // BY, so row order is whatever the server returns.
                string sql6 = @"SELECT CONVERT(varchar(20),DATEPART(MONTH, CreateTime))+'-'+CONVERT(varchar(20),DATEPART(day, CreateTime)) AS CreateName, COUNT(1) AS Counts
FROM orders where CreateTime >= DATEADD(day, -6, GETDATE())
GROUP BY DATEPART(day, CreateTime),DATEPART(MONTH, CreateTime)
";
                model.Ordersc7List =  conn.Query<AccountOrdDto>(sql6);


                // Sums TolCost per month and day over the same window, again without a defined row
                // order.
                string sql7 = @"SELECT CONVERT(varchar(20),DATEPART(MONTH, CreateTime))+'-'+CONVERT(varchar(20),DATEPART(day, CreateTime)) AS CreateName, sum(TolCost) AS TolCost
FROM orders where CreateTime >= DATEADD(day, -6, GETDATE())
GROUP BY DATEPART(day, CreateTime),DATEPART(MONTH, CreateTime)
";
                model.Orderst7List = conn.Query<AccountOrdDto>(sql7);

                // All seven queries above share this one open connection and run one after another
                // before it is closed.
                conn.Close();


            }
            return model;
        }

	}
}
