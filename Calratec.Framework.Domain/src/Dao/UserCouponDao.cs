/*
 * Reads and writes rows of the UserCoupon table through Dapper, mapping them to UserCoupon
 * entities, and offers keyed lookups, filtered queries, paging, inserts, updates, deletes and a
 * bulk import of spreadsheet rows. Every method takes a fresh connection from the
 * CalratecDbConnection property, opens it, runs one statement or one batch, and lets the using
 * block dispose it, so calls share no connection or transaction. Many queries take a caller-built
 * SQL fragment that is appended after "WHERE 1=1", with values bound from a separate parameters
 * object. Querys joins the Coupon table to return UserCouponDto rows that carry coupon details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Dapper;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{
	/// <summary>
	/// Holds no fields of its own, and most synchronous methods have an async twin that runs the
	/// same SQL.
	/// </summary>
	public class UserCouponDao : RepositoryBase<UserCoupon>
	{
	    #region IRepository<UserCoupon> 成员

	    /// <summary>
	    /// Looks up a row by its string key. QuerySingleOrDefault returns null when no row matches,
	    /// so the preset new UserCoupon() is discarded and callers must check for null. Dapper
	    /// throws if more than one row matches.
	    /// </summary>
	    public UserCoupon Single(string Id)
	    {
			UserCoupon model=new UserCoupon();
			using (var conn = CalratecDbConnection)
			{
			    conn.Open();
				string sql = @"SELECT 
						Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						FROM UserCoupon 
						WHERE Id=@Id ";
				model = conn.QuerySingleOrDefault<UserCoupon>(sql, new { Id = Id });
			    conn.Close();
			}
		    return model;
	    }
	    /// <summary>
	    /// 根据动态语言查询
	    /// </summary>
	    /// <param name="query"></param>
	    /// <returns></returns>
	    public UserCoupon Singles(string query, object parameters = null)
	    {
	        // The query fragment is appended after "WHERE 1=1", so it must start with a space and
	        // a connector, e.g. " and UserId=@UserId and IsUse=0" with new { UserId = "u1" }. TOP
	        // 1 caps the result at one row, so QuerySingleOrDefault never sees several; with no
	        // ORDER BY, the database decides which row comes back. Returns null when nothing
	        // matches.
	        UserCoupon model=new UserCoupon();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT  top 1
						Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						FROM UserCoupon 
						WHERE 1=1 " + query;
                model = conn.QuerySingleOrDefault<UserCoupon>(sql, parameters);
                conn.Close();
            }
	        return model;
	    }


        

	    /// <summary>
	    /// Same lookup as Single(string), awaited, and it also returns null when no row matches.
	    /// </summary>
	    public async Task<UserCoupon> SingleAsync(string Id)
        {
            UserCoupon model=new UserCoupon();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt 
						FROM UserCoupon 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<UserCoupon>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// Loads the whole table. Dapper's Query buffers by default, so every row is read before
        /// the connection closes and the list stays usable after the using block.
        /// </summary>
        public override IEnumerable<UserCoupon> GetAll()
        {
            IEnumerable<UserCoupon> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt 
						FROM UserCoupon";
                list = conn.Query<UserCoupon>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Async form of GetAll, with the same buffered read of the full table.
        /// </summary>
        public override async Task<IEnumerable<UserCoupon>> GetAllAsync()
        {
            IEnumerable<UserCoupon> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt 
						FROM UserCoupon ";
                list = await conn.QueryAsync<UserCoupon>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// COUNT(1) counts every row regardless of Status or IsUse, and an empty table gives 0.
        /// </summary>
        public override int Count()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "SELECT COUNT(1) FROM UserCoupon ";
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Same table-wide count as Count, awaited.
        /// </summary>
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "SELECT COUNT(1) FROM UserCoupon ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 根据动态语言查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override IEnumerable<UserCoupon> Query(string query, object parameters = null)
        {
            // An empty query returns the whole table, because "WHERE 1=1" on its own is always
            // true; otherwise the fragment needs a leading space, as in Singles.
            IEnumerable<UserCoupon> models;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						FROM UserCoupon 
						WHERE 1=1 " + query;
                models = conn.Query<UserCoupon>(sql, parameters);
                conn.Close();
            }
            return models;
        }

        /// <summary>
        /// The inner join keeps only user coupons whose CouponId matches a Coupon row. Shared
        /// column names are qualified with a (UserCoupon), so the query fragment must also qualify
        /// names both tables have, such as a.Status or a.CreateTime, or the database reports an
        /// ambiguous column. Title, SubTitle, CouponVal and PriceLimit come from Coupon.
        /// </summary>
        public IEnumerable<UserCouponDto> Querys(string query, object parameters = null)
        {
            IEnumerable<UserCouponDto> models;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
							Title,SubTitle,	a.Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,a.CreateTime,a.Status,a.Ext,a.HashExt,CouponVal,b.PriceLimit
						FROM UserCoupon  a inner join  Coupon b on a.CouponId=b.id
						WHERE 1=1 " + query;
                models = conn.Query<UserCouponDto>(sql, parameters);
                conn.Close();
            }
            return models;
        }

        /// <summary>
        /// Runs two statements on one connection: first the total count for query, then the page
        /// itself. Both use the same query and parameters, so count covers all matches and not just
        /// the page. countSql has no space after "1=1", so query must begin with one. order and
        /// pages are appended raw in that order; for example, " order by CreateTime desc" followed
        /// by " offset 20 rows fetch next 10 rows only" returns rows 21 to 30 while count stays the
        /// full total.
        /// </summary>
        public IEnumerable<UserCoupon> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<UserCoupon> models;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var countSql = "select count(1) from UserCoupon where 1=1" + query;
                count = conn.ExecuteScalar<int>(countSql, parameters);
                var sql = @"SELECT 
						Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						FROM UserCoupon 
						WHERE 1=1 " + query + order + pages;
                models = conn.Query<UserCoupon>(sql, parameters);
                conn.Close();
            }
            return models;
        }

        /// <summary>
        /// 根据动态语言异步查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override async Task<IEnumerable<UserCoupon>> QueryAsync(string query, object parameters = null)
        {
            // Has no explicit Close; disposing the connection at the end of the using block closes
            // it. QueryAsync also buffers by default, so the returned list does not need the
            // connection.
            IEnumerable<UserCoupon> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						FROM UserCoupon 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<UserCoupon>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// 根据动态语言执行
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override int Execute(string query, object parameters = null)
        {
            // Runs query verbatim with no prefix, so it must be a complete statement. Returns the
            // rows-affected count the database reports.
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 根据动态语言异步执行
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            // Async twin of Execute, which also needs a complete statement.
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }

		public override int Insert(UserCoupon entity)
		{
            int rel = 0;
            using(IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserCoupon] (
Id,							UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						) VALUES(
@Id,							@UserId,@CouponId,@IsUse,@OnDate,@OffDate,@UseDate,@CreateTime,@Status,@Ext,@HashExt
						)";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
		}

		/// <summary>
		/// Same insert as Insert, awaited.
		/// </summary>
		public override async Task<int> InsertAsync(UserCoupon entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserCoupon] (
Id,							UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						) VALUES(
@Id,							@UserId,@CouponId,@IsUse,@OnDate,@OffDate,@UseDate,@CreateTime,@Status,@Ext,@HashExt
						)";
               

                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// The trailing SELECT SCOPE_IDENTITY() returns the last identity value generated in this
		/// scope as a decimal, and Convert.ToInt32 turns it into the returned int.
		/// </summary>
		public override int InsertAndGetId(UserCoupon entity)
		{
            int rel = 0;
            using(IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserCoupon] (
Id,							UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						) VALUES(
@Id,							@UserId,@CouponId,@IsUse,@OnDate,@OffDate,@UseDate,@CreateTime,@Status,@Ext,@HashExt
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return rel;
		}

		/// <summary>
		/// Async form of InsertAndGetId, with the same identity conversion.
		/// </summary>
		public override async Task<int> InsertAndGetIdAsync(UserCoupon entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserCoupon] (
Id,							UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						) VALUES(
@Id,							@UserId,@CouponId,@IsUse,@OnDate,@OffDate,@UseDate,@CreateTime,@Status,@Ext,@HashExt
						) Select SCOPE_IDENTITY();";
                

                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// Because entities is a sequence, Dapper runs the insert once per element and sums the
		/// affected counts: three entities give 3, and an empty sequence gives 0. No transaction is
		/// passed, so rows inserted before a failing element remain.
		/// </summary>
		public override int BatchAdd(IEnumerable<UserCoupon> entities)
        {
            int rel = 0;
            using(IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserCoupon] (
Id,							UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						) VALUES(
@Id,							@UserId,@CouponId,@IsUse,@OnDate,@OffDate,@UseDate,@CreateTime,@Status,@Ext,@HashExt
						)";
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override async Task<int> BatchAddAsync(IEnumerable<UserCoupon> entities)
        {
            // Runs the insert once per element, the same way BatchAdd does, but awaited.
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserCoupon] (
Id,							UserId,CouponId,IsUse,OnDate,OffDate,UseDate,CreateTime,Status,Ext,HashExt
						) VALUES(
@Id,							@UserId,@CouponId,@IsUse,@OnDate,@OffDate,@UseDate,@CreateTime,@Status,@Ext,@HashExt
						)";
                

                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }

            return rel;
        }

		/// <summary>
		/// Overwrites every column except Id with the entity's values, including CreateTime, so the
		/// entity must carry all current values. Returns 0 when no row has that Id.
		/// </summary>
		public override int Update(UserCoupon entity)
		{
		    int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [UserCoupon] SET 
							UserId = @UserId,
							CouponId = @CouponId,
							IsUse = @IsUse,
							OnDate = @OnDate,
							OffDate = @OffDate,
							UseDate = @UseDate,
							CreateTime = @CreateTime,
							Status = @Status,
							Ext = @Ext,
							HashExt = @HashExt
						WHERE Id=@Id ";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
		}

		/// <summary>
		/// Same full-column update, awaited, and it also returns 0 for an unknown Id.
		/// </summary>
		public override async Task<int> UpdateAsync(UserCoupon entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [UserCoupon] SET 
							UserId = @UserId,
							CouponId = @CouponId,
							IsUse = @IsUse,
							OnDate = @OnDate,
							OffDate = @OffDate,
							UseDate = @UseDate,
							CreateTime = @CreateTime,
							Status = @Status,
							Ext = @Ext,
							HashExt = @HashExt
						WHERE Id=@Id ";
                

                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

	   	/// <summary>
	   	/// Returns 1 if the row existed and 0 otherwise.
	   	/// </summary>
	   	public int Delete(string Id)
	    {
	        int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "DELETE FROM [UserCoupon] WHERE Id = @Id ";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
	    }

        public int DeleteWhere(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "DELETE FROM [UserCoupon] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async twin of Delete(string), with the same 1-or-0 result.
        /// </summary>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "DELETE FROM [UserCoupon] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        #endregion

        /// <summary>
        /// 后台更新 是否显示
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int UpdateIsShow(string Id)
        {
            // Flips isshow in one statement: 1 becomes 0, and 0 or NULL becomes 1, because NULL=1
            // is not true and falls to the ELSE branch. Returns the number of rows changed, which
            // is 0 for an unknown Id.
            int cnt = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update UserCoupon set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                cnt = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return cnt;
        }

        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // parameters must expose Orders and Id, e.g. new { Orders = 5, Id = "abc" }.
                // Passing a collection of such objects makes Dapper run the update once per item.
                string sql = @"update [UserCoupon] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        //查询datable
        public System.Data.DataTable QueryExcelTable(string query, object parameters = null)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                // query is a complete statement run as-is. DataTable.Load drains the reader before
                // the connection closes, since a data reader can only be read while its connection
                // is open. The result's column names become the table's columns.
                var dr = conn.ExecuteReader(query, parameters);
                dt.Load(dr);

                conn.Close();
            }
            return dt;
        }

        #region 导出数据

        public string ExcelData(UserCouponExcelDto dto, string userId, string query, object parameters = null)
        {
            string rel = "";
            var list = dto.List;
            // Lowercased ColumnSource names serve as both column names and parameter names. For
            // "UserId,CouponId", the statement becomes "insert into [UserCoupon] (userid,couponid)
            // values (@userid,@couponid)", and it runs once per item in dto.List.
            var source = dto.ColumnSource.ToLower().Split(',').ToList();
            var name = dto.ColumnName.Split(',').ToList();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                // All inserts share one transaction, so a failing row rolls back every row of the
                // import. tran is passed to Execute so each command runs inside it.
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        

                        conn.Execute($"insert into [UserCoupon] ({string.Join(",", source)}) values (@{string.Join(",@", source)})", list, tran);
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        // The caller receives the exception message after the rollback; an empty
                        // string means every row was committed.
                        rel = ex.Message;
                    }
                }
                conn.Close();
            }
            return rel;
        }

        #endregion

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<UserCoupon>> GetAllPagedAsync(Func<UserCoupon, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<UserCoupon, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<UserCoupon>> GetAllPagedAsync(Func<UserCoupon, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override UserCoupon Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<UserCoupon> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
