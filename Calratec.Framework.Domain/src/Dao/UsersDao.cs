/*
 * Reads and writes rows of the Users table through Dapper, mapping them to and from the Users
 * entity and, for one lookup, to UsersDto. Each method opens the connection from RepositoryBase's
 * CalratecDbConnection inside a using block, runs one or more statements, and hands back mapped
 * objects, counts or affected-row totals. The column list repeated in the SELECT, INSERT and
 * UPDATE statements must match the Users properties by name, because Dapper binds @Name parameters
 * and result columns by property name. Several query methods accept caller-written SQL fragments
 * that are spliced directly after a fixed prefix, so callers shape the WHERE, ORDER and paging
 * text themselves.
 */
using Calratec.Framework.Domain.Entities.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Dapper;


namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Data access for the Users table, keyed by a string Id; every method here gets its connection
    /// from the base class property and keeps nothing between calls.
    /// </summary>
    public  class UsersDao : RepositoryBase<Users>
    {

		/// <summary>
		/// Fetches one user by its string Id, or null when no row matches.
		/// </summary>
		public Users Single(string Id)
        {
            Users model = new Users();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						FROM Users 
						WHERE Id=@Id ";
                // QuerySingleOrDefault replaces the placeholder object created above, so the
                // method returns null rather than an empty Users when the Id is absent; a second
                // matching row makes Dapper throw.
                model = conn.QuerySingleOrDefault<Users>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }

		/// <summary>
		/// Async twin of Single(string): same SQL and the same null-on-missing result.
		/// </summary>
		public async Task<Users> SingleAsync(string Id)
        {
            Users model = new Users();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude 
						FROM Users 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<Users>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }

		/// <summary>
		/// Loads every user row with the full column list and no filter.
		/// </summary>
		public override IEnumerable<Users> GetAll()
        {
            IEnumerable<Users> rel;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude 
						FROM Users";
                // Dapper's Query buffers results by default, so the rows are already read into
                // memory before the connection is closed below.
                rel = conn.Query<Users>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async form of GetAll, returning the same unfiltered column set.
        /// </summary>
        public override async Task<IEnumerable<Users>> GetAllAsync()
        {
            IEnumerable<Users> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude 
						FROM Users ";
                list = await conn.QueryAsync<Users>(sql);
                conn.Close();
            }
            return list;
        }

		public override Task<IEnumerable<Users>> GetAllPagedAsync(Func<Users, bool> predicate, int pageNumber,
            int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new NotImplementedException();
        }

		public override Task<IEnumerable<Users>> GetAllPagedAsync(Func<Users, bool> predicate, int pageNumber,
            int itemsPerPage, bool ascending = true, params Func<Users, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

		/// <summary>
		/// Returns the total number of Users rows; COUNT(1) counts every row regardless of column
		/// nulls.
		/// </summary>
		public override int Count()
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT COUNT(1) FROM Users ";
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async form of Count with the same statement.
        /// </summary>
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT COUNT(1) FROM Users ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }


		public override IEnumerable<Users> Query(string query, object parameters=null)
        {

			IEnumerable<Users> rel;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						FROM Users 
						WHERE 1=1 " + query;


                rel = conn.Query<Users>(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        public IEnumerable<Users> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {

            IEnumerable<Users> rel;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Counts first over the filter alone so count reflects all matches, not just the
                // page that follows.
                var countsql = "select count(1) from Users a where 1=1" + query;
                count = conn.ExecuteScalar<int>(countsql, parameters);
                // The text is joined as filter, then order, then pages, so order must be a
                // complete ordering clause and pages a complete paging clause in that sequence. In
                // the result, CodeExt is replaced by a sum of CostPrice over orders with status 20
                // through 100, and Latitude by the sum of Recharge.Price whose CreateId equals
                // this row's a.Id; the alias a declared after FROM is what that correlated
                // subquery refers to.
                var sql = @"SELECT 
                        
						Id,Code,CodeExt=(select sum(CostPrice) from orders where status>=20 and status<=100),Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude=(select sum(Price) from Recharge where CreateId=a.Id)
						FROM Users a
						WHERE 1=1 " + query + order + pages;


                rel = conn.Query<Users>(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async form of Query(string, object): same "WHERE 1=1 " prefix rule for the appended
        /// filter.
        /// </summary>
        public override async Task<IEnumerable<Users>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Users> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						FROM Users 
						WHERE 1=1 " + query;

                list = await conn.QueryAsync<Users>(sql, parameters);
            }
            return list;
        }

		public override IEnumerable<TAny> Query<TAny>(string query, object parameters=null)
        {
            throw new NotImplementedException();
        }

		public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters=null)
        {
            throw new NotImplementedException();
        }

		/// <summary>
		/// Runs the caller's statement exactly as given, with no prefix, and returns Dapper's
		/// affected-row count.
		/// </summary>
		public override int Execute(string query, object parameters=null)
        {

			int rel;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

	    /// <summary>
	    /// Async form of Execute, also passing the statement through unchanged.
	    /// </summary>
	    public override async Task<int> ExecuteAsync(string query,object parameters = null)
	    {
		    int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
				var sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
	    }
	
		/// <summary>
		/// Inserts one user with every listed column taken from the entity's properties of the same
		/// names; the caller supplies Id, since it is part of the column list.
		/// </summary>
		public override int Insert(Users entity)
        {
			int rel = 0;
            try
            {
                using (var conn = CalratecDbConnection)
                {
                    conn.Open();
                    var sql = @" 
INSERT INTO [Users] (
Id,							Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						) VALUES(
@Id,							@Code,@CodeExt,@Password,@Salt,@Openid,@Unionid,@Payid,@Wbid,@Mpid,@Qqid,@Tel,@Types,@Groups,@Status,@Level,@Introducer,@LoginTime,@CreateId,@CreateName,@CreateTime,@Email,@Gender,@Birthday,@RealName,@PayPassword,@IsShow,@NickName,@AvatarUrl,@Content,@Language,@Province,@City,@Country,@Area,@Street,@Address,@AddressDetail,@LoginIp,@Platform,@MobileParams,@IdentityCode,@BankCard,@Ext,@ExtTag,@ExtFlag,@ExtMore,@Longitude,@Latitude
						)

";
                    // Returns the affected-row count, normally 1.
                    rel = conn.Execute(sql, entity);
					conn.Close();
                }
            }
            catch (Exception)
            {

            }
			// Any exception thrown while opening or inserting is caught above, so rel stays 0 and
			// the caller sees 0 for a failed insert instead of an exception.
			return rel;			               
        }

		/// <summary>
		/// Async insert of one user; unlike Insert, errors from the connection or statement
		/// propagate to the awaiting caller.
		/// </summary>
		public override async Task<int> InsertAsync(Users entity)
        {
			int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
				var sql = @"INSERT INTO [Users] (
Id,							Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						) VALUES(
@Id,							@Code,@CodeExt,@Password,@Salt,@Openid,@Unionid,@Payid,@Wbid,@Mpid,@Qqid,@Tel,@Types,@Groups,@Status,@Level,@Introducer,@LoginTime,@CreateId,@CreateName,@CreateTime,@Email,@Gender,@Birthday,@RealName,@PayPassword,@IsShow,@NickName,@AvatarUrl,@Content,@Language,@Province,@City,@Country,@Area,@Street,@Address,@AddressDetail,@LoginIp,@Platform,@MobileParams,@IdentityCode,@BankCard,@Ext,@ExtTag,@ExtFlag,@ExtMore,@Longitude,@Latitude
						)";
                rel = await conn.ExecuteAsync(sql,entity);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// Inserts one user and returns the value from SELECT SCOPE_IDENTITY(), which reports the
		/// identity generated by this insert in the same scope, converted to int by
		/// ExecuteScalar&lt;int&gt;.
		/// </summary>
		public override int InsertAndGetId(Users entity)
        {
			int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Users] (
Id,							Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						) VALUES(
@Id,							@Code,@CodeExt,@Password,@Salt,@Openid,@Unionid,@Payid,@Wbid,@Mpid,@Qqid,@Tel,@Types,@Groups,@Status,@Level,@Introducer,@LoginTime,@CreateId,@CreateName,@CreateTime,@Email,@Gender,@Birthday,@RealName,@PayPassword,@IsShow,@NickName,@AvatarUrl,@Content,@Language,@Province,@City,@Country,@Area,@Street,@Address,@AddressDetail,@LoginIp,@Platform,@MobileParams,@IdentityCode,@BankCard,@Ext,@ExtTag,@ExtFlag,@ExtMore,@Longitude,@Latitude
						) Select SCOPE_IDENTITY();";
                // ExecuteScalar reads the first column of the first result, which is the
                // SCOPE_IDENTITY row produced after the INSERT.
                rel = conn.ExecuteScalar<int>(sql,entity);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// Async form of InsertAndGetId, returning the same SCOPE_IDENTITY value.
		/// </summary>
		public override async Task<int> InsertAndGetIdAsync(Users entity)
        {
			int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Users] (
Id,							Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						) VALUES(
@Id,							@Code,@CodeExt,@Password,@Salt,@Openid,@Unionid,@Payid,@Wbid,@Mpid,@Qqid,@Tel,@Types,@Groups,@Status,@Level,@Introducer,@LoginTime,@CreateId,@CreateName,@CreateTime,@Email,@Gender,@Birthday,@RealName,@PayPassword,@IsShow,@NickName,@AvatarUrl,@Content,@Language,@Province,@City,@Country,@Area,@Street,@Address,@AddressDetail,@LoginIp,@Platform,@MobileParams,@IdentityCode,@BankCard,@Ext,@ExtTag,@ExtFlag,@ExtMore,@Longitude,@Latitude
						) Select SCOPE_IDENTITY();";
                rel = await conn.ExecuteScalarAsync<int>(sql,entity);
                conn.Close();
            }
            return rel;
        }

	    /// <summary>
	    /// Inserts many users with a single parameterised statement.
	    /// </summary>
	    public override int BatchAdd(IEnumerable<Users> entities)
	    {
			int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
				var sql = @"INSERT INTO [Users] (
Id,							Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						) VALUES(
@Id,							@Code,@CodeExt,@Password,@Salt,@Openid,@Unionid,@Payid,@Wbid,@Mpid,@Qqid,@Tel,@Types,@Groups,@Status,@Level,@Introducer,@LoginTime,@CreateId,@CreateName,@CreateTime,@Email,@Gender,@Birthday,@RealName,@PayPassword,@IsShow,@NickName,@AvatarUrl,@Content,@Language,@Province,@City,@Country,@Area,@Street,@Address,@AddressDetail,@LoginIp,@Platform,@MobileParams,@IdentityCode,@BankCard,@Ext,@ExtTag,@ExtFlag,@ExtMore,@Longitude,@Latitude
						)";
                // When the parameter object is an enumerable, Dapper executes the statement once
                // per element and sums the affected rows, so three users return 3 and an empty
                // sequence returns 0.
                rel = conn.Execute(sql,entities);
                conn.Close();
            }
            return rel;
	    }

	    /// <summary>
	    /// Async batch insert with the same per-element execution and summed count.
	    /// </summary>
	    public override async Task<int> BatchAddAsync(IEnumerable<Users> entities)
	    {
		    int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Users] (
Id,							Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						) VALUES(
@Id,							@Code,@CodeExt,@Password,@Salt,@Openid,@Unionid,@Payid,@Wbid,@Mpid,@Qqid,@Tel,@Types,@Groups,@Status,@Level,@Introducer,@LoginTime,@CreateId,@CreateName,@CreateTime,@Email,@Gender,@Birthday,@RealName,@PayPassword,@IsShow,@NickName,@AvatarUrl,@Content,@Language,@Province,@City,@Country,@Area,@Street,@Address,@AddressDetail,@LoginIp,@Platform,@MobileParams,@IdentityCode,@BankCard,@Ext,@ExtTag,@ExtFlag,@ExtMore,@Longitude,@Latitude
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
	    }

		/// <summary>
		/// Overwrites every column except Id for the row whose Id matches the entity's; properties
		/// left null on the entity are written as NULL. Returns 0 when no row has that Id.
		/// </summary>
		public override int Update(Users entity)
        {
			int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"UPDATE [Users] SET 
							Code = @Code,
							CodeExt = @CodeExt,
							Password = @Password,
							Salt = @Salt,
							Openid = @Openid,
							Unionid = @Unionid,
							Payid = @Payid,
							Wbid = @Wbid,
							Mpid = @Mpid,
							Qqid = @Qqid,
							Tel = @Tel,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							Level = @Level,
							Introducer = @Introducer,
							LoginTime = @LoginTime,
							CreateId = @CreateId,
							CreateName = @CreateName,
							CreateTime = @CreateTime,
							Email = @Email,
							Gender = @Gender,
							Birthday = @Birthday,
							RealName = @RealName,
							PayPassword = @PayPassword,
							IsShow = @IsShow,
							NickName = @NickName,
							AvatarUrl = @AvatarUrl,
							Content = @Content,
							Language = @Language,
							Province = @Province,
							City = @City,
							Country = @Country,
							Area = @Area,
							Street = @Street,
							Address = @Address,
							AddressDetail = @AddressDetail,
							LoginIp = @LoginIp,
							Platform = @Platform,
							MobileParams = @MobileParams,
							IdentityCode = @IdentityCode,
							BankCard = @BankCard,
							Ext = @Ext,
							ExtTag = @ExtTag,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Longitude = @Longitude,
							Latitude = @Latitude
						WHERE Id=@Id ";
                rel = conn.Execute(sql,entity);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// Async form of Update with the identical full-row overwrite.
		/// </summary>
		public override async Task<int> UpdateAsync(Users entity)
        {
			int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"UPDATE [Users] SET 
							Code = @Code,
							CodeExt = @CodeExt,
							Password = @Password,
							Salt = @Salt,
							Openid = @Openid,
							Unionid = @Unionid,
							Payid = @Payid,
							Wbid = @Wbid,
							Mpid = @Mpid,
							Qqid = @Qqid,
							Tel = @Tel,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							Level = @Level,
							Introducer = @Introducer,
							LoginTime = @LoginTime,
							CreateId = @CreateId,
							CreateName = @CreateName,
							CreateTime = @CreateTime,
							Email = @Email,
							Gender = @Gender,
							Birthday = @Birthday,
							RealName = @RealName,
							PayPassword = @PayPassword,
							IsShow = @IsShow,
							NickName = @NickName,
							AvatarUrl = @AvatarUrl,
							Content = @Content,
							Language = @Language,
							Province = @Province,
							City = @City,
							Country = @Country,
							Area = @Area,
							Street = @Street,
							Address = @Address,
							AddressDetail = @AddressDetail,
							LoginIp = @LoginIp,
							Platform = @Platform,
							MobileParams = @MobileParams,
							IdentityCode = @IdentityCode,
							BankCard = @BankCard,
							Ext = @Ext,
							ExtTag = @ExtTag,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Longitude = @Longitude,
							Latitude = @Latitude
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql,entity);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// Deletes the user with the given string Id and returns the number of rows removed, 0 if
		/// none matched.
		/// </summary>
		public int Delete(string Id)
        {
			int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = "DELETE FROM [Users] WHERE Id = @Id ";
                rel = conn.Execute(sql, new
                {
                    Id = Id,
                });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Deletes rows matching a caller-written condition placed directly after WHERE. There is
        /// no "1=1" prefix here, so query must be a full condition without a leading AND, and an
        /// empty query leaves WHERE with nothing after it, so the statement fails.
        /// </summary>
        public int DeleteWhere(string query, object parameters = null)
        {
            var rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = "DELETE FROM [Users] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// Async form of Delete(string).
		/// </summary>
		public async Task<int> DeleteAsync(string Id)
        {
			int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = "DELETE FROM [Users] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new
                {
                    Id = Id,
                });
                conn.Close();
            }
            return rel;
        }

		public override Users Single(int id)
        {
            throw new NotImplementedException();
        }

		public override Task<Users> SingleAsync(int id)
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

        /// <summary>
        /// Flips IsShow for one user. The CASE maps 1 to 0 and any other value, including 0 and
        /// NULL, to 1; the return value is the affected-row count.
        /// </summary>
        public int UpdateIsShow(String Id)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"update Users set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";

                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Sets the Orders column for one row; parameters must supply both Orders and Id
        /// properties, otherwise Dapper has no value for the missing placeholder.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"update [Users] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Runs the caller's full SELECT and loads its result set into a DataTable, whose columns
        /// are taken from whatever the query returns.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable rel = new DataTable();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                var reader = conn.ExecuteReader(query, parameters);
                // DataTable.Load reads the reader to the end and closes it before the connection
                // is closed below.
                rel.Load(reader);

                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Bulk-inserts imported rows into Users using only the columns named in dto.ColumnSource,
        /// all inside one transaction. Returns an empty string when every row is inserted, or the
        /// exception message after rolling back so that none are kept.
        /// </summary>
        public string ExcelData(UsersExcelDto dto, string userId, string query, object parameters = null)
        {
            var rel = "";
            var list = dto.List;
            // The source columns are lowercased and split on commas; these names become both the
            // column list and the @parameter names below.
            var columnSource = dto.ColumnSource.ToLower().Split(',').ToList(); //传进来的源列
            var displayName = dto.ColumnName.Split(',').ToList(); //传进来要显示的表头

            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        
                        // For ColumnSource "Code,Tel" this builds "insert into [Users] (code,tel)
                        // values (@code,@tel)". Passing list as an enumerable makes Dapper run it
                        // once per item, all within tran.
                        conn.Execute($"insert into [Users] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", list, tran);
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rollback undoes every row already inserted by this call, since they
                        // share the one transaction.
                        tran.Rollback();
                        rel = ex.Message;
                    }
                }
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Returns the first user matching the appended filter (same "WHERE 1=1 " prefix rule as
        /// Query), enriched with counts and totals from related tables; returns null when nothing
        /// matches.
        /// </summary>
        public UsersDto Singles(string query, object parameters = null)
        {
            var rel = new UsersDto();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT  top 1
						Id,Code,CodeExt,Password,Salt,Openid,Unionid,Payid,Wbid,Mpid,Qqid,Tel,Types,Groups,Status,Level,Introducer,LoginTime,CreateId,CreateName,CreateTime,Email,Gender,Birthday,RealName,PayPassword,IsShow,NickName,AvatarUrl,Content,Language,Province,City,Country,Area,Street,Address,AddressDetail,LoginIp,Platform,MobileParams,IdentityCode,BankCard,Ext,ExtTag,ExtFlag,ExtMore,Longitude,Latitude
						FROM Users 
						WHERE 1=1 " + query;
                // TOP 1 guarantees at most one row, so QuerySingleOrDefault here never sees more
                // than one row.
                rel = conn.QuerySingleOrDefault<UsersDto>(sql, parameters);
                if (rel != null)
                {
                    // Every follow-up query keys on rel.Id, so these run only after the user row
                    // is found.
                    rel.Coupon = conn.ExecuteScalar<int>("  select count(1) from UserCoupon where userId=@Id and isuse=0", new {Id = rel.Id});
                    rel.Collect = conn.ExecuteScalar<int>("  select count(1) from UserLike  a inner join ProductSpu b on a.TagId=b.id where a.userId=@Id", new {Id = rel.Id});
                    // Sum of Recharge.Price formatted with "f0", i.e. no decimals: 1234.56 becomes
                    // "1235".
                    rel.Integral = conn.ExecuteScalar<decimal>(" select sum(Price) from Recharge where CreateId=@Id", new { Id = rel.Id }).ToString("f0");
                    // A user's orders are those where either ExtFlag or unionid equals the user's
                    // Id; the next three counts add status 30, 40 and 60 to that same condition.
                    rel.Orders = conn.ExecuteScalar<int>("  select count(1) from Orders where (ExtFlag=@Id or unionid=@Id)", new { Id = rel.Id });
                    rel.Orders30 = conn.ExecuteScalar<int>("  select count(1) from Orders where (ExtFlag=@Id or unionid=@Id) and status=30", new { Id = rel.Id });
                    rel.Orders40 = conn.ExecuteScalar<int>("  select count(1) from Orders where (ExtFlag=@Id or unionid=@Id) and status=40", new { Id = rel.Id });
                    rel.Orders60 = conn.ExecuteScalar<int>("  select count(1) from Orders where (ExtFlag=@Id or unionid=@Id) and status=60", new { Id = rel.Id });
                    // Counts the user's orders that have at least one joined Comment row; an order
                    // with two comments is counted twice.
                    rel.Orders60s = conn.ExecuteScalar<int>("  select count(1) from Orders a inner join Comment on a.id=Comment.ParentId where ( a.ExtFlag=@Id or a.unionid=@Id)", new { Id = rel.Id });
                    // Income sums only positive Balance entries, while Balance below sums entries
                    // with status 20 regardless of sign; both are formatted with no decimals.
                    rel.Income = conn.ExecuteScalar<decimal>("  select sum(Price) from Balance where CreateId=@Id and Price>0", new { Id = rel.Id }).ToString("f0");
                    rel.Balance = conn.ExecuteScalar<decimal>("  select sum(Price) from Balance where CreateId=@Id and status=20", new { Id = rel.Id }).ToString("f0");
                    // Score adds Ext, ExtFlag and ExtMore across all comments the user created,
                    // treating NULL parts as 0.
                    rel.Score = conn.ExecuteScalar<decimal>(" select sum( isnull(Ext,0))+sum(isnull(ExtFlag,0))+sum(isnull(ExtMore,0)) from Comment where CreateId=@Id", new { Id = rel.Id });
                    // Divides Score by 15 and then by 3 and formats to one decimal: a Score of 90
                    // gives 90/15 = 6, then 6/3 = 2, shown as "2.0".
                    rel.Avgs = (rel.Score / 15 / 3).ToString("0.0");

                    // Only when StatusText equals "师傅" and ExtFlag is set, Ext is replaced with
                    // the Ext value of the user whose Id is ExtFlag; if that user is missing, the
                    // null-conditional leaves Ext null.
                    if (rel.StatusText == "师傅" && !string.IsNullOrEmpty(rel.ExtFlag))
                        rel.Ext = conn.QuerySingleOrDefault<Users>("select Ext from users where id=@ExtFlag", new {ExtFlag=rel.ExtFlag})?.Ext;
                }
                conn.Close();
            }
            return rel;
        }
    }
}
