/*
 * Reads and writes rows of the Coupon table through Dapper, with a synchronous and an asynchronous
 * form of most operations. Every method takes a connection from the inherited CalratecDbConnection
 * property, opens it, runs its SQL and lets the using block dispose it, so no connection or state
 * is shared between calls. Read queries select the same fixed column list, and Dapper maps each
 * column by name onto a Coupon property. Several methods splice caller-supplied SQL text into
 * their statements, so callers must keep the parameter object in step with the @names that text
 * uses. ExcelData is the one method that uses a transaction.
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
	/// A column added to the Coupon table has to be added by hand to every SELECT, INSERT and
	/// UPDATE string below, because the column lists are written out separately in each method.
	/// </summary>
	public class CouponDao : RepositoryBase<Coupon>
	{
		/// <summary>
		/// Looks up one coupon by its string key. Dapper's QuerySingleOrDefault replaces the empty
		/// Coupon created first, so the result is null when no row matches, and an exception is
		/// thrown if more than one row shares the Id.
		/// </summary>
		public Coupon Single(string Id)
		{
			Coupon model = new Coupon();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"SELECT 
						Id,Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						FROM Coupon 
						WHERE Id=@Id ";
				model = conn.QuerySingleOrDefault<Coupon>(sql, new { Id = Id });
				conn.Close();
			}
			return model;
		}

        public Coupon Singles( string query, object parameters = null)
        {
            Coupon model = new Coupon();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT  top 1
						Id,Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						FROM Coupon 
						WHERE 1=1 " + query;
                model = conn.QuerySingleOrDefault<Coupon>(sql, parameters);
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// Asynchronous form of Single(string). It returns null when no row has the Id.
        /// </summary>
        public async Task<Coupon> SingleAsync(string Id)
		{
			Coupon model = new Coupon();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"SELECT 
						Id,Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit 
						FROM Coupon 
						WHERE Id=@Id ";
				model =await conn.QuerySingleOrDefaultAsync<Coupon>(sql, new { Id = Id });
				conn.Close();
			}
			return model;
		}

		/// <summary>
		/// Dapper's Query buffers by default, so the rows are fully read into the returned sequence
		/// before the using block disposes the connection.
		/// </summary>
		public override IEnumerable<Coupon> GetAll()
		{
			IEnumerable<Coupon> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"SELECT 
						Id,Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit 
						FROM Coupon";
				list =  conn.Query<Coupon>(sql);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// Asynchronous form of GetAll. The awaited QueryAsync has finished reading the rows before
		/// the connection is disposed.
		/// </summary>
		public async override Task<IEnumerable<Coupon>> GetAllAsync()
		{
			IEnumerable<Coupon> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"SELECT 
						Id,Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit 
						FROM Coupon ";
				list = await conn.QueryAsync<Coupon>(sql);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// COUNT(1) counts every row of the table with no filter, and ExecuteScalar converts the
		/// single result to int.
		/// </summary>
		public override int Count()
		{
			int count = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"SELECT COUNT(1) FROM Coupon ";
				count = conn.ExecuteScalar<int>(sql);
				conn.Close();
			}
			return count;
		}

		/// <summary>
		/// Asynchronous form of Count, with the same unfiltered row count.
		/// </summary>
		public async override Task<int> CountAsync()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"SELECT COUNT(1) FROM Coupon ";
				rel = await conn.ExecuteScalarAsync<int>(sql);
				conn.Close();
			}
			return rel;
		}

		public override IEnumerable<Coupon> Query(string query, object parameters = null)
		{
			IEnumerable<Coupon> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"SELECT 
						Id,Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						FROM Coupon 
						WHERE 1=1 " + query;
				list = conn.Query<Coupon>(sql, parameters);
				conn.Close();
			}
			return list;
		}

        /// <summary>
        /// Runs two statements on one open connection: a filtered COUNT written to the out
        /// parameter, then the page of rows. Both use the same query fragment and parameters, so
        /// count is the total number of matches, not the size of the page.
        /// </summary>
        public IEnumerable<Coupon> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<Coupon> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // No space follows "1=1" here, so the fragment must begin with a space. For
                // example, " AND Status=@Status" gives "where 1=1 AND Status=@Status", while "AND
                // Status=@Status" would run into "1=1AND".
                var sql = @"select count(1) from Coupon where 1=1" + query;
                count = conn.ExecuteScalar<int>(sql, parameters);
                // order and pages are appended in that order with no separators, so each must
                // carry its own leading space. For example, order " ORDER BY CreateTime DESC"
                // followed by pages " OFFSET 20 ROWS FETCH NEXT 10 ROWS ONLY" returns rows 21 to
                // 30.
                sql = @"SELECT 
						Id,Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						FROM Coupon 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<Coupon>(sql, parameters);
                conn.Close();
            }
            return list;
        }


        /// <summary>
        /// Asynchronous form of Query with the same "WHERE 1=1 " fragment convention. It has no
        /// explicit Close, and the using block disposes the connection.
        /// </summary>
        public async override Task<IEnumerable<Coupon>> QueryAsync(string query, object parameters = null)
		{
			IEnumerable<Coupon> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"SELECT 
						Id,Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						FROM Coupon 
						WHERE 1=1 " + query;
				list = await conn.QueryAsync<Coupon>(sql, parameters);
			}
			return list;
		}

		/// <summary>
		/// Runs the caller's complete SQL unchanged and returns the affected-row count reported by
		/// Dapper's Execute.
		/// </summary>
		public override int Execute(string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = query;
				rel = conn.Execute(sql, parameters);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Asynchronous form of Execute, returning the affected-row count.
		/// </summary>
		public async override Task<int> ExecuteAsync(string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = query;
				rel = await conn.ExecuteAsync(sql, parameters);
				conn.Close();
			}
			return rel;
		}

		public override int Insert(Coupon entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"INSERT INTO [Coupon] (
Id,							Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						) VALUES(
@Id,							@Title,@SubTitle,@Brief,@Types,@Groups,@Status,@PriceLimit,@CouponVal,@StartTime,@EndTime,@IsShow,@DeductionWay,@UpperLimit,@Percentage,@UseWay,@CouponNum,@UseTime,@CloseTime,@ProductClass,@ProductType,@ProductIds,@Ext,@HashExt,@CreateId,@CreateTime,@TimeLimit
						)";
				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Asynchronous form of Insert, with the same parameter-to-property binding.
		/// </summary>
		public async override Task<int> InsertAsync(Coupon entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"INSERT INTO [Coupon] (
Id,							Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						) VALUES(
@Id,							@Title,@SubTitle,@Brief,@Types,@Groups,@Status,@PriceLimit,@CouponVal,@StartTime,@EndTime,@IsShow,@DeductionWay,@UpperLimit,@Percentage,@UseWay,@CouponNum,@UseTime,@CloseTime,@ProductClass,@ProductType,@ProductIds,@Ext,@HashExt,@CreateId,@CreateTime,@TimeLimit
						)";
				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

        /// <summary>
        /// Sends the INSERT and a trailing SELECT SCOPE_IDENTITY() as one batch. ExecuteScalar
        /// returns the first column of the first result set, which is the SELECT's value, converted
        /// to int.
        /// </summary>
        public override int InsertAndGetId(Coupon entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Coupon] (
Id,							Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						) VALUES(
@Id,							@Title,@SubTitle,@Brief,@Types,@Groups,@Status,@PriceLimit,@CouponVal,@StartTime,@EndTime,@IsShow,@DeductionWay,@UpperLimit,@Percentage,@UseWay,@CouponNum,@UseTime,@CloseTime,@ProductClass,@ProductType,@ProductIds,@Ext,@HashExt,@CreateId,@CreateTime,@TimeLimit
						) Select SCOPE_IDENTITY();";
                rel = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }


        /// <summary>
        /// Asynchronous form of InsertAndGetId, using the same two-statement batch.
        /// </summary>
        public async override Task<int> InsertAndGetIdAsync(Coupon entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Coupon] (
Id,							Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						) VALUES(
@Id,							@Title,@SubTitle,@Brief,@Types,@Groups,@Status,@PriceLimit,@CouponVal,@StartTime,@EndTime,@IsShow,@DeductionWay,@UpperLimit,@Percentage,@UseWay,@CouponNum,@UseTime,@CloseTime,@ProductClass,@ProductType,@ProductIds,@Ext,@HashExt,@CreateId,@CreateTime,@TimeLimit
						) Select SCOPE_IDENTITY();";
                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Given a sequence, Dapper executes the INSERT once per element and sums the affected
        /// rows, so three coupons return 3. No transaction is passed, so if an element fails, rows
        /// already inserted remain and the exception propagates.
        /// </summary>
        public override int BatchAdd(IEnumerable<Coupon> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"INSERT INTO [Coupon] (
Id,							Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						) VALUES(
@Id,							@Title,@SubTitle,@Brief,@Types,@Groups,@Status,@PriceLimit,@CouponVal,@StartTime,@EndTime,@IsShow,@DeductionWay,@UpperLimit,@Percentage,@UseWay,@CouponNum,@UseTime,@CloseTime,@ProductClass,@ProductType,@ProductIds,@Ext,@HashExt,@CreateId,@CreateTime,@TimeLimit
						)";
				rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Asynchronous form of BatchAdd. Each element is inserted on its own, with no enclosing
		/// transaction.
		/// </summary>
		public async override Task<int> BatchAddAsync(IEnumerable<Coupon> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"INSERT INTO [Coupon] (
Id,							Title,SubTitle,Brief,Types,Groups,Status,PriceLimit,CouponVal,StartTime,EndTime,IsShow,DeductionWay,UpperLimit,Percentage,UseWay,CouponNum,UseTime,CloseTime,ProductClass,ProductType,ProductIds,Ext,HashExt,CreateId,CreateTime,TimeLimit
						) VALUES(
@Id,							@Title,@SubTitle,@Brief,@Types,@Groups,@Status,@PriceLimit,@CouponVal,@StartTime,@EndTime,@IsShow,@DeductionWay,@UpperLimit,@Percentage,@UseWay,@CouponNum,@UseTime,@CloseTime,@ProductClass,@ProductType,@ProductIds,@Ext,@HashExt,@CreateId,@CreateTime,@TimeLimit
						)";
				rel = await conn.ExecuteAsync(sql, entities);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Overwrites every column except Id with the entity's values, including CreateId and
		/// CreateTime. The entity should therefore carry the stored values for fields that are not
		/// meant to change. It returns 0 when no row has the entity's Id.
		/// </summary>
		public override int Update(Coupon entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"UPDATE [Coupon] SET 
							Title = @Title,
							SubTitle = @SubTitle,
							Brief = @Brief,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							PriceLimit = @PriceLimit,
							CouponVal = @CouponVal,
							StartTime = @StartTime,
							EndTime = @EndTime,
							IsShow = @IsShow,
							DeductionWay = @DeductionWay,
							UpperLimit = @UpperLimit,
							Percentage = @Percentage,
							UseWay = @UseWay,
							CouponNum = @CouponNum,
							UseTime = @UseTime,
							CloseTime = @CloseTime,
							ProductClass = @ProductClass,
							ProductType = @ProductType,
							ProductIds = @ProductIds,
							Ext = @Ext,
							HashExt = @HashExt,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							TimeLimit = @TimeLimit
						WHERE Id=@Id ";
				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Asynchronous form of Update, with the same full-row overwrite.
		/// </summary>
		public async override Task<int> UpdateAsync(Coupon entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"UPDATE [Coupon] SET 
							Title = @Title,
							SubTitle = @SubTitle,
							Brief = @Brief,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							PriceLimit = @PriceLimit,
							CouponVal = @CouponVal,
							StartTime = @StartTime,
							EndTime = @EndTime,
							IsShow = @IsShow,
							DeductionWay = @DeductionWay,
							UpperLimit = @UpperLimit,
							Percentage = @Percentage,
							UseWay = @UseWay,
							CouponNum = @CouponNum,
							UseTime = @UseTime,
							CloseTime = @CloseTime,
							ProductClass = @ProductClass,
							ProductType = @ProductType,
							ProductIds = @ProductIds,
							Ext = @Ext,
							HashExt = @HashExt,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							TimeLimit = @TimeLimit
						WHERE Id=@Id ";
				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Deletes by the string key. This overload takes a string, unlike Delete(int), and returns
		/// 0 when the Id does not exist.
		/// </summary>
		public int Delete(string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"DELETE FROM [Coupon] WHERE Id = @Id ";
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
				var sql = @"DELETE FROM [Coupon] WHERE  " + query;
				rel = conn.Execute(sql, parameters);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Asynchronous form of Delete(string).
		/// </summary>
		public async Task<int> DeleteAsync(string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sql = @"DELETE FROM [Coupon] WHERE Id = @Id ";
				rel = await conn.ExecuteAsync(sql, new { Id = Id });
				conn.Close();
			}
			return rel;
		}

        /// <summary>
        /// Toggles the flag in the database without reading it first: a stored 1 becomes 0, and any
        /// other value, including 0 or NULL, becomes 1. It returns 0 when the Id does not exist.
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"update Coupon set isshow=CASE WHEN isshow=1 THEN 0 ELSE 1 END where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        public int UpdateOrders(  object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"update [Coupon] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Runs the caller's complete SQL. DataTable.Load builds the table's columns from the
        /// reader's schema and consumes all rows before the connection is closed, so the returned
        /// table does not depend on the connection.
        /// </summary>
        public DataTable QueryExcelTable(string query,object parameters=null)
        {
            DataTable dt = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var dr = conn.ExecuteReader(query, parameters);
                dt.Load(dr);
                conn.Close();
            }
            return dt;
        }
        
        /// <summary>
        /// Inserts every CouponDto in dto.List inside one transaction. On success it returns an
        /// empty string. On any exception it rolls back, so no row from the batch remains, and
        /// returns the exception message instead of throwing.
        /// </summary>
        public string ExcelData(CouponExcelDto dto,string userId, string query, object parameters = null)
        {
            var returnStr = "";

            List<CouponDto> data = dto.List;
            // The lower-cased, comma-split ColumnSource serves as both the column list and the
            // parameter names. For example, "Title,CouponVal" becomes "title,couponval", and the
            // SQL becomes "insert into [Coupon] (title,couponval) values (@title,@couponval)".
            List<string> sources = dto.ColumnSource.ToLower().Split(',').ToList();
            List<string> names = dto.ColumnName.Split(',').ToList();
            using (IDbConnection db = CalratecDbConnection)
            {
                db.Open();
                using (var tran = db.BeginTransaction())
                {
                    try
                    {
                        // Passing the list as the parameter makes Dapper run the INSERT once per
                        // element. Passing tran is required, because a command on a connection
                        // with an open transaction must be enlisted in it.
                        db.Execute($"insert into [Coupon] ({string.Join(",", sources)}) values (@{string.Join(",@", sources)})", data, tran);
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rollback undoes every row inserted by earlier elements, because all of
                        // them ran inside this one transaction.
                        tran.Rollback();
                        returnStr = ex.Message;
                    }
                }
                db.Close();
            }


            return returnStr;
        }

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Coupon>> GetAllPagedAsync(Func<Coupon, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Coupon, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Coupon>> GetAllPagedAsync(Func<Coupon, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override Coupon Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Coupon> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
