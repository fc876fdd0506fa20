/*
 * Reads and writes rows of the UserAddress table through Dapper, over the connection the base
 * repository exposes as CalratecDbConnection. Each method opens that connection inside a using
 * block, runs one statement (or, for the spreadsheet import, one transaction), and disposes the
 * connection before returning, so no connection or transaction state carries over between calls.
 * Lookups and deletes by key take a string Id. Several readers append caller-written SQL after a
 * fixed WHERE 1=1 prefix and bind values from a parameters object. Insert, batch and update
 * statements bind each @name to the entity property of the same name, and the spreadsheet import
 * builds its column list at run time.
 */
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Infrastructure;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Repositories;
using Dapper;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{	
    /// <summary>
    /// Repository for UserAddress keyed by a string Id. The string-keyed Single, SingleAsync,
    /// Delete and DeleteAsync are added next to the integer-keyed overrides from the base class.
    /// </summary>
    public class UserAddressDao : RepositoryBase<UserAddress>
	{ 
		public UserAddress Single(string Id)
        {
            // The placeholder object is replaced by the query result, so callers get null, not an
            // empty UserAddress, when no row has this Id.
            var rel = new UserAddress();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						FROM UserAddress 
						WHERE Id=@Id ";
                // QuerySingleOrDefault returns null for zero rows and throws if more than one row
                // shares the Id.
                rel = conn.QuerySingleOrDefault<UserAddress>(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        public UserAddress Singles(string query, object parameters = null)
        {
            var rel = new UserAddress();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // TOP 1 limits the result to one row, so QuerySingleOrDefault cannot throw for
                // several matches here. Without an ORDER BY in the appended query, which of
                // several matching rows comes back is not fixed.
                string sql = @"SELECT  top 1
						Id,UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						FROM UserAddress 
						WHERE 1=1 " + query;
                rel = conn.QuerySingleOrDefault<UserAddress>(sql, parameters);
                conn.Close();
            }
            return rel;
        }


		public async Task<UserAddress> SingleAsync(string Id)
		{
			var model = new UserAddress();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
                string sql = @"SELECT 
						Id,UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime 
						FROM UserAddress 
						WHERE Id=@Id ";
				// The asynchronous form of Single(string): the result is null when no row matches,
				// and more than one match throws.
				model = await conn.QuerySingleOrDefaultAsync<UserAddress>(sql, new { Id = Id, });
				conn.Close();
			}
			return model;
		} 


         public override IEnumerable<UserAddress> GetAll()
         {
             IEnumerable<UserAddress> rel;
             using (IDbConnection conn = CalratecDbConnection)
             {
                 conn.Open();
                 string sql = @"SELECT 
						Id,UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime 
						FROM UserAddress";
                 // Dapper buffers Query results by default, so the rows are already read into
                 // memory before the using block disposes the connection.
                 rel = conn.Query<UserAddress>(sql);
                 conn.Close();
             }
             return rel;
         }

        public override async Task<IEnumerable<UserAddress>> GetAllAsync()
        {
            IEnumerable<UserAddress> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime 
						FROM UserAddress ";
                // Runs the same full-table SELECT as GetAll without blocking the caller. The
                // buffered list stays usable after the connection is disposed.
                list = await conn.QueryAsync<UserAddress>(sql);
                conn.Close();
            }
            return list;
        }

		#region NotImplemented
		public override Task<IEnumerable<UserAddress>> GetAllPagedAsync(Func<UserAddress, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
		{
			throw new NotImplementedException();
		}
		public override Task<IEnumerable<UserAddress>> GetAllPagedAsync(Func<UserAddress, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<UserAddress, object>[] sortingExpression)
		{
			throw new NotImplementedException();
		}
		#endregion

        public override int Count()
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // COUNT(1) counts every row of the table with no filter. An empty table gives 0.
                string sql = @"SELECT COUNT(1) FROM UserAddress ";
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> CountAsync()
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM UserAddress ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Works like Singles but returns every matching row. An empty query string returns the
        /// whole table.
        /// </summary>
        public override IEnumerable<UserAddress> Query(string query, object parameters = null)
        {
            IEnumerable<UserAddress> rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						FROM UserAddress 
						WHERE 1=1 " + query;
                rel = conn.Query<UserAddress>(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Returns one page of matching rows and, through count, the total number of rows that
        /// match the filter on all pages. The caller writes the filter, the ordering clause and the
        /// paging clause.
        /// </summary>
        public IEnumerable<UserAddress> QueryPage(string query, string pages,string order, out int count, object parameters = null)
        {
            IEnumerable<UserAddress> rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // This string has no space after 1=1, so query must begin with whitespace (for
                // example " and Status=@Status") to keep the keywords apart. The same parameters
                // object serves both statements.
                string sql1 = "select count(1) from UserAddress where 1=1" + query;
                // The count runs before the page query and ignores order and pages, so it reports
                // the full match count, not the page size.
                count = conn.ExecuteScalar<int>(sql1, parameters);
                string sql = @"SELECT 
						Id,UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						FROM UserAddress 
						WHERE 1=1 " + query + order + pages;
                rel = conn.Query<UserAddress>(sql, parameters);
                conn.Close();
            }
            return rel;
        }


         /// <summary>
         /// The asynchronous form of Query. Disposal at the end of the using block closes the
         /// connection.
         /// </summary>
         public override async Task<IEnumerable<UserAddress>> QueryAsync(string query, object parameters = null)
         {
             IEnumerable<UserAddress> list;
             using (IDbConnection conn = CalratecDbConnection)
             {
                 conn.Open();
                 string sql = @"SELECT 
						Id,UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						FROM UserAddress 
						WHERE 1=1 " + query;
                 list = await conn.QueryAsync<UserAddress>(sql, parameters);
             }
             return list;
         }

        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs the caller's SQL text unchanged and returns Dapper's affected-row count.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            var rel = 0;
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
        /// The asynchronous form of Execute. It returns the number of affected rows once the
        /// statement completes.
        /// </summary>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }


        /// <summary>
        /// Id is in the column list, so the caller must set entity.Id before inserting. The result
        /// is the affected-row count, 1 for a successful single insert.
        /// </summary>
        public override int Insert(UserAddress entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserAddress] (
Id,							UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						) VALUES(
@Id,							@UserId,@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@ZipCode,@Status,@Tel,@ProvinceCode,@CityCode,@AreaCode,@StreetCode,@Longitude,@Latitude,@CreateTime
						)";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// The asynchronous form of Insert. Every listed column is bound from the entity property
        /// of the same name.
        /// </summary>
        public override async Task<int> InsertAsync(UserAddress entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserAddress] (
Id,							UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						) VALUES(
@Id,							@UserId,@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@ZipCode,@Status,@Tel,@ProvinceCode,@CityCode,@AreaCode,@StreetCode,@Longitude,@Latitude,@CreateTime
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// The insert and SELECT SCOPE_IDENTITY() are sent as one batch, so the identity value
        /// comes from this insert and not from one made by another session.
        /// </summary>
        public override int InsertAndGetId(UserAddress entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserAddress] (
Id,							UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						) VALUES(
@Id,							@UserId,@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@ZipCode,@Status,@Tel,@ProvinceCode,@CityCode,@AreaCode,@StreetCode,@Longitude,@Latitude,@CreateTime
						) Select SCOPE_IDENTITY();";
                // ExecuteScalar returns the single value of the SELECT. If the insert generated no
                // identity value, SCOPE_IDENTITY yields NULL, and Convert.ToInt32 on the resulting
                // DBNull throws.
                rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> InsertAndGetIdAsync(UserAddress entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserAddress] (
Id,							UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						) VALUES(
@Id,							@UserId,@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@ZipCode,@Status,@Tel,@ProvinceCode,@CityCode,@AreaCode,@StreetCode,@Longitude,@Latitude,@CreateTime
						) Select SCOPE_IDENTITY();";
                // The asynchronous form of the identity read, with the same conversion and the
                // same NULL case.
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }

		public override int BatchAdd(IEnumerable<UserAddress> entities)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserAddress] (
Id,							UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						) VALUES(
@Id,							@UserId,@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@ZipCode,@Status,@Tel,@ProvinceCode,@CityCode,@AreaCode,@StreetCode,@Longitude,@Latitude,@CreateTime
						)";
                // Given a sequence, Dapper runs the INSERT once per element and adds up the
                // affected rows. Three entities give 3, and an empty sequence gives 0. No
                // transaction is opened, so rows inserted before a failing element stay in the
                // table.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }


        public override async Task<int> BatchAddAsync(IEnumerable<UserAddress> entities)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserAddress] (
Id,							UserId,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,ZipCode,Status,Tel,ProvinceCode,CityCode,AreaCode,StreetCode,Longitude,Latitude,CreateTime
						) VALUES(
@Id,							@UserId,@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@ZipCode,@Status,@Tel,@ProvinceCode,@CityCode,@AreaCode,@StreetCode,@Longitude,@Latitude,@CreateTime
						)";
                // The asynchronous batch insert: one statement per element, with the per-row
                // counts summed.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// Writes every column except Id from the entity, including CreateTime, so a partly filled
		/// entity overwrites stored values with its defaults or nulls. The method returns 0 when no
		/// row has entity.Id.
		/// </summary>
		public override int Update(UserAddress entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [UserAddress] SET 
							UserId = @UserId,
							Country = @Country,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							AddressExt = @AddressExt,
							Address = @Address,
							AddressDetail = @AddressDetail,
							Name = @Name,
							ZipCode = @ZipCode,
							Status = @Status,
							Tel = @Tel,
							ProvinceCode = @ProvinceCode,
							CityCode = @CityCode,
							AreaCode = @AreaCode,
							StreetCode = @StreetCode,
							Longitude = @Longitude,
							Latitude = @Latitude,
							CreateTime = @CreateTime
						WHERE Id=@Id ";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

		public override async Task<int> UpdateAsync(UserAddress entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [UserAddress] SET 
							UserId = @UserId,
							Country = @Country,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							AddressExt = @AddressExt,
							Address = @Address,
							AddressDetail = @AddressDetail,
							Name = @Name,
							ZipCode = @ZipCode,
							Status = @Status,
							Tel = @Tel,
							ProvinceCode = @ProvinceCode,
							CityCode = @CityCode,
							AreaCode = @AreaCode,
							StreetCode = @StreetCode,
							Longitude = @Longitude,
							Latitude = @Latitude,
							CreateTime = @CreateTime
						WHERE Id=@Id ";
                // The asynchronous update, with the same full-row overwrite and the same 0 result
                // for an unknown Id.
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        public int Delete(string Id)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [UserAddress] WHERE Id = @Id ";
                // Returns 1 when the row existed and 0 when it did not.
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        public int DeleteWhere(string query, object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [UserAddress] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        public async Task<int> DeleteAsync(string Id)
		{
			var rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"DELETE FROM [UserAddress] WHERE Id = @Id ";
				// The asynchronous delete by string key, returning 0 or 1 affected rows.
				rel = await conn.ExecuteAsync(sql, new { Id = Id, });
				conn.Close();
			}
			return rel;
		}

		#region NotImplemented
		public override UserAddress Single(int id)
		{
			throw new NotImplementedException();
		}
		public override Task<UserAddress> SingleAsync(int id)
		{
			throw new NotImplementedException();
		}
		public override int Delete(int id)
		{
			throw new NotImplementedException();
		}
		public override Task<int> DeleteAsync(int id)
		{
			throw new NotImplementedException();
		}
		#endregion
        public int UpdateIsShow(string Id)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Flips the isshow flag of one row. A row holding 1 becomes 0, and a row holding
                // 0, NULL or any other value becomes 1, so two calls do not restore a NULL.
                string sql = @"update UserAddress set isshow=CASE WHEN isshow=1 THEN 0 ELSE 1 END where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// The parameters object must supply both Orders and Id. If it is a sequence of such
        /// objects, Dapper runs the update once per element and returns the summed count.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update [UserAddress] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            var table = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The query is run exactly as given, with no SELECT added, so the table's columns
                // are whatever the query selects, not only UserAddress fields.
                IDataReader dr = conn.ExecuteReader(query, parameters);
                // DataTable.Load reads the reader to the end and builds the columns from its
                // schema, so the table is filled before the connection closes.
                table.Load(dr);
                conn.Close();
            }
            return table;
        }

        /// <summary>
        /// Imports the rows of dto.List into UserAddress in a single transaction and returns an
        /// empty string on success or the exception message on failure.
        /// </summary>
        public string ExcelData(UserAddressExcelDto dto, string userId, string query, object parameters = null)
        {
            string result = "";
            List<UserAddressDto> datalist = dto.List;
            // Column names are lowercased and split on commas, and the same list serves as both
            // the column list and the parameter names. For example, "Name,Tel" becomes columns
            // name,tel and parameters @name,@tel.
            List<string> columnSource = dto.ColumnSource.ToLower().Split(',').ToList();
            List<string> columnName = dto.ColumnName.Split(',').ToList();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        // Dapper runs this INSERT once for each element of datalist, binding the
                        // named parameters from that element's properties, and all rows share the
                        // transaction tran.
                        conn.Execute($"insert into [UserAddress] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", datalist, tran);
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        // One failing row undoes every row inserted in this call. The error is
                        // reported through the returned message instead of being rethrown.
                        tran.Rollback();
                        result = ex.Message;
                    }
                }
                conn.Close();
            }
            return result;
        }
	}
}
