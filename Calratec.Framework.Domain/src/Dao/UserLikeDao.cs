/*
 * Provides Dapper-based SQL Server data access for the UserLike table, with synchronous and
 * asynchronous pairs for reads, counts, inserts, updates and deletes. Each method opens its own
 * connection from the inherited CalratecDbConnection and disposes it in a using block, so no
 * connection or transaction is shared between calls. Many readers take a caller-written SQL
 * fragment and append it verbatim after "WHERE 1=1 ", so the fragment must start with AND, and its
 * parameters are bound by name from the parameters object. Some queries join ProductSpu and reuse
 * UserLike fields to carry product data. A transactional bulk insert drives its column list from a
 * DTO's comma-separated names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Dapper;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;

namespace Calratec.Framework.Domain.Dao
{ 
    /// <summary>
    /// Repository for UserLike rows. Every row-returning query lists the same column set, so entity
    /// properties are filled by Dapper's name-based mapping.
    /// </summary>
    public class UserLikeDao : RepositoryBase<UserLike>
    {
        #region "查询"
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="Id"></param>
        public override UserLike Single(int Id)
        {
            // This placeholder is always replaced by the query result, so the method returns null
            // rather than an empty entity when no row has the given Id.
            UserLike model = new UserLike();                  
            // The using block disposes the connection even if the query throws, so the explicit
            // Close below is only reached on success.
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                string sql=@"SELECT 
						Id,UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						FROM UserLike 
						WHERE Id=@Id ";
				 
				var para=new DynamicParameters();
				para.Add("@Id",Id);
				
                // QuerySingleOrDefault yields null for zero rows and throws if more than one row
                // matches.
                model = conn.QuerySingleOrDefault<UserLike>(sql, para);
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        public UserLike Singles(string query, object parameters = null)
        {
            UserLike model = new UserLike();           
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                // TOP 1 keeps the result to at most one row, so QuerySingleOrDefault below cannot
                // throw on multiple matches; without an ORDER BY in the fragment, which row wins
                // is not fixed.
                string sql=@"SELECT  top 1
						Id,UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						FROM UserLike 
						WHERE 1=1 " + query;
				 
                // The parameters object must supply every @name used in the appended fragment,
                // e.g. query " and UserId=@UserId" with new { UserId = 5 }.
                model = conn.QuerySingleOrDefault<UserLike>(sql, parameters);
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// This is the asynchronous form of Single. It gives null for a missing Id and throws when
        /// several rows match.
        /// </summary>
        public override async Task<UserLike> SingleAsync(int Id)
        {
            var model = new UserLike();                    
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext 
						FROM UserLike 
						WHERE Id=@Id ";
                    
					var para=new DynamicParameters();
					para.Add("@Id",Id);
					
                // The connection is opened synchronously before this awaited query, so only the
                // query itself runs asynchronously.
                model = await conn.QuerySingleOrDefaultAsync<UserLike>(sql, para);
                conn.Close();
            }
            return model;
        }

        public override IEnumerable<UserLike> GetAll()
        {
            IEnumerable<UserLike> list;                   
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                string sql =@"SELECT 
						Id,UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext 
						FROM UserLike";

                // Dapper's Query buffers results by default, so the rows are already materialized
                // when the connection is disposed and the returned sequence stays readable.
                list = conn.Query<UserLike>(sql);
                conn.Close();
            }
            return list;
        }

        public override async Task<IEnumerable<UserLike>> GetAllAsync()
        {
            IEnumerable<UserLike> list;                   
            using(IDbConnection conn=CalratecDbConnection) 
            {
                conn.Open();
                string sql =@"SELECT 
						Id,UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext 
						FROM UserLike ";
                    
                // The default buffering applies here too, so the list is complete before the using
                // block disposes the connection.
                list = await conn.QueryAsync<UserLike>(sql);
                conn.Close();
            }
            return list;
        }

        public override int Count()
        {
            int num=0;              
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM UserLike ";

                // COUNT(1) counts every row, so an empty table gives 0 rather than null.
                num = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
			return num;
        }

        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM UserLike ";

                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Returns every matching row. An empty fragment returns the whole table, and a fragment
        /// that matches nothing gives an empty sequence.
        /// </summary>
        public override IEnumerable<UserLike> Query(string query, object parameters = null)
        {
            IEnumerable<UserLike> list;                   
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						FROM UserLike 
						WHERE 1=1 " + query;

                list = conn.Query<UserLike>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Joins each like to its ProductSpu row by TagId and returns UserLike objects that carry
        /// product data in reused fields. Id is not selected and stays at its default.
        /// </summary>
        public IEnumerable<UserLike> QueryProductSpu(string query, object parameters = null)
        {
            IEnumerable<UserLike> list;                   
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                // Status here is not the like's status but the number of orders rows for the
                // product with status between 10 and 100 inclusive. Imgurl and Title come from the
                // product, and the product's dict, PriceExt and Pricemin are aliased into ExtFlag,
                // ExtMore and Ext.
                string sql = @"SELECT 
				a.UserId,a.TableName,a.TagName,a.TagId,a.CreateId,a.CreateTime,(select count(1) from orders where status>=10 and status<=100 and UnionId=b.id) Status,a.Groups,a.Types,Pages,a.Urls,b.Imgurl,a.NickName,a.AvatarUrl,b.Title,a.SubTitle,a.PostTime,b.dict ExtFlag,b.PriceExt ExtMore,b.Pricemin Ext
						FROM UserLike  a inner join ProductSpu b on a.TagId=b.id
						WHERE 1=1 " + query;

                list = conn.Query<UserLike>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Returns one page of likes joined to their products and reports the total through count.
        /// Filter, order and paging are raw SQL strings appended in that order.
        /// </summary>
        public IEnumerable<UserLike> QueryPage(string query,string pages,string order, out int count, object parameters = null)
        {
            IEnumerable<UserLike> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The count runs over UserLike alone with alias a and no join, so a fragment used
                // here may reference only a-prefixed or UserLike columns; a b. reference fails
                // this statement.
                string countSql = "select count(1) from UserLike a where 1=1" + query;
                // The same parameters object is bound to both statements, so it must cover the
                // fragment's names for each of them.
                count = conn.ExecuteScalar<int>(countSql, parameters);

                // Unprefixed columns such as UserId and Pages resolve by name and work only while
                // they exist in just one of the two tables. CreateId, Status, Groups, Types,
                // Imgurl, Title, SubTitle and the Ext fields are read from the product.
                string sql = @"SELECT 
						a.Id,UserId,TableName,TagName,TagId,b.CreateId,a.CreateTime,b.Status,b.Groups,b.Types,Pages,Urls,b.Imgurl,NickName,AvatarUrl,b.Title,b.SubTitle,PostTime,b.ExtFlag,b.ExtMore,b.Ext
						FROM UserLike  a
						inner join ProductSpu b on a.TagId=b.id
						WHERE 1=1 " + query+order+pages;

                list = conn.Query<UserLike>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        public override async Task<IEnumerable<UserLike>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<UserLike> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						FROM UserLike 
						WHERE 1=1 " + query;
                        
                // No explicit Close is needed because the using block disposes the connection
                // after the awaited, buffered query.
                list = await conn.QueryAsync<UserLike>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// Runs the caller's statement unchanged, with no table or WHERE prefix, and returns
        /// Dapper's affected-row count.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            int num = 0;                    
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();

                // query is the complete SQL text here, unlike the readers that add it to a fixed
                // SELECT.
                string sql = query;

                num = conn.Execute(sql, parameters);
                conn.Close();
            }
            return num;
        }

        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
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
        #endregion

        #region "增"
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="entity"></param>
        public override int Insert(UserLike entity)
        {
            // Id is left out of the column list and is generated by the database as an identity,
            // which the SCOPE_IDENTITY calls below rely on.
            int num = 0;                    
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserLike] (
							UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						) VALUES(
							@UserId,@TableName,@TagName,@TagId,@CreateId,@CreateTime,@Status,@Groups,@Types,@Pages,@Urls,@Imgurl,@NickName,@AvatarUrl,@Title,@SubTitle,@PostTime,@ExtFlag,@ExtMore,@Ext
						)";

                // Dapper binds each @name to the entity property with the same name, so the return
                // value is the number of rows inserted.
                num = conn.Execute(sql, entity);
                conn.Close();
            }
            return num;
        }

        public override async Task<int> InsertAsync(UserLike entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                // This is the same statement as Insert, so a column change must be made in every
                // insert method of this class.
                string sql = @"INSERT INTO [UserLike] (
							UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						) VALUES(
							@UserId,@TableName,@TagName,@TagId,@CreateId,@CreateTime,@Status,@Groups,@Types,@Pages,@Urls,@Imgurl,@NickName,@AvatarUrl,@Title,@SubTitle,@PostTime,@ExtFlag,@ExtMore,@Ext
						)";

                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 新增记录并返回Id
        /// </summary>
        /// <param name="entity"></param>

        public override int InsertAndGetId(UserLike entity)
        {
            int id = 0;                    
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();

                // The trailing SELECT SCOPE_IDENTITY() runs in the same batch and returns the
                // identity generated by this insert's scope, not one created by inserts in other
                // scopes such as triggers.
                string sql = @"INSERT INTO [UserLike] (
							UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						) VALUES(
							@UserId,@TableName,@TagName,@TagId,@CreateId,@CreateTime,@Status,@Groups,@Types,@Pages,@Urls,@Imgurl,@NickName,@AvatarUrl,@Title,@SubTitle,@PostTime,@ExtFlag,@ExtMore,@Ext
						) Select SCOPE_IDENTITY();";
                // SCOPE_IDENTITY returns a numeric value rather than an int, so it is converted
                // with Convert.ToInt32.
                id = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return id;
        }

        public override async Task<int> InsertAndGetIdAsync(UserLike entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"INSERT INTO [UserLike] (
							UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						) VALUES(
							@UserId,@TableName,@TagName,@TagId,@CreateId,@CreateTime,@Status,@Groups,@Types,@Pages,@Urls,@Imgurl,@NickName,@AvatarUrl,@Title,@SubTitle,@PostTime,@ExtFlag,@ExtMore,@Ext
						) Select SCOPE_IDENTITY();";
                // This awaits the same insert-and-identity batch as InsertAndGetId and converts
                // the scalar the same way.
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="entities"></param>

        public override int BatchAdd(IEnumerable<UserLike> entities)
        {
            int num = 0;                    
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserLike] (
							UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						) VALUES(
							@UserId,@TableName,@TagName,@TagId,@CreateId,@CreateTime,@Status,@Groups,@Types,@Pages,@Urls,@Imgurl,@NickName,@AvatarUrl,@Title,@SubTitle,@PostTime,@ExtFlag,@ExtMore,@Ext
						)";

                // Given a sequence, Dapper runs the insert once per element and sums the affected
                // rows, so an empty sequence gives 0. No transaction is used, so rows inserted
                // before a failing element remain.
                num = conn.Execute(sql, entities);
                conn.Close();
            }
            return num;
        }

        public override async Task<int> BatchAddAsync(IEnumerable<UserLike> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"INSERT INTO [UserLike] (
							UserId,TableName,TagName,TagId,CreateId,CreateTime,Status,Groups,Types,Pages,Urls,Imgurl,NickName,AvatarUrl,Title,SubTitle,PostTime,ExtFlag,ExtMore,Ext
						) VALUES(
							@UserId,@TableName,@TagName,@TagId,@CreateId,@CreateTime,@Status,@Groups,@Types,@Pages,@Urls,@Imgurl,@NickName,@AvatarUrl,@Title,@SubTitle,@PostTime,@ExtFlag,@ExtMore,@Ext
						)";

                // Each element runs as its own insert, as in BatchAdd, with no transaction around
                // the batch.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region "改"
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="entity"></param>

        public override int Update(UserLike entity)
        {
            int num = 0;                    
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                // Every column except Id is overwritten from the entity, so the caller must pass a
                // fully loaded entity or unset properties become defaults or NULL. A missing Id
                // updates nothing and returns 0.
                string sql = @"UPDATE [UserLike] SET 
							UserId = @UserId,
							TableName = @TableName,
							TagName = @TagName,
							TagId = @TagId,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Status = @Status,
							Groups = @Groups,
							Types = @Types,
							Pages = @Pages,
							Urls = @Urls,
							Imgurl = @Imgurl,
							NickName = @NickName,
							AvatarUrl = @AvatarUrl,
							Title = @Title,
							SubTitle = @SubTitle,
							PostTime = @PostTime,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext
						WHERE Id=@Id ";

                num = conn.Execute(sql, entity);
                conn.Close();
            }
            return num;
        }

        public override async Task<int> UpdateAsync(UserLike entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // This uses the same full-overwrite statement as Update, matched on the entity's
                // Id.
                string sql = @"UPDATE [UserLike] SET 
							UserId = @UserId,
							TableName = @TableName,
							TagName = @TagName,
							TagId = @TagId,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Status = @Status,
							Groups = @Groups,
							Types = @Types,
							Pages = @Pages,
							Urls = @Urls,
							Imgurl = @Imgurl,
							NickName = @NickName,
							AvatarUrl = @AvatarUrl,
							Title = @Title,
							SubTitle = @SubTitle,
							PostTime = @PostTime,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext
						WHERE Id=@Id ";

                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region "删"
        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="Id"></param>

        public override int Delete(int Id)
        {
            int num = 0;                    
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();

                string sql = @"DELETE FROM [UserLike] WHERE Id = @Id ";

                // An anonymous object supplies @Id. The result is 0 when no row has that Id.
                num = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return num;
        }

        public int DeleteWhere(string query, object parameters = null)
        {
            int num = 0;                    
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();

                // The fragment follows WHERE directly, so an empty query leaves a bare WHERE and
                // the statement fails.
                string sql = @"DELETE FROM [UserLike] WHERE  " + query;

                num = conn.Execute(sql, parameters);
                conn.Close();
            }
            return num;
        }

        public override async Task<int> DeleteAsync(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"DELETE FROM [UserLike] WHERE Id = @Id ";

                // Like Delete, this returns the number of removed rows, so a missing Id gives 0.
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        //上下架，参数@Id
        public int UpdateIsShow(int Id)
        {
            int num = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // This toggles the flag in one statement: 1 becomes 0, and any other value,
                // including 0 or NULL, becomes 1.
                string sql = @"update UserLike set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                num = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return num;
        }
        /// <summary>
        /// parameters must provide both Orders and Id, e.g. new { Orders = 3, Id = 12 }. Without a
        /// parameters object the statement fails for lack of values.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int num = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "update [UserLike] set Orders=@Orders WHERE  Id=@Id";
                num = conn.Execute(sql, parameters);
                conn.Close();
            }
            return num;
        }

        #endregion

        #region "自定义函数"
        /// <summary>
        /// 执行查询返回DataTable
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <param name="parameters">参数</param>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable table = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // query is run as given, so it can target any table. The resulting DataTable takes
                // its columns from the reader's schema.
                IDataReader reader = conn.ExecuteReader(query, parameters);
                // Load reads every row into the table before the connection is closed. A query
                // with no rows still yields the columns with no rows.
                table.Load(reader);
                conn.Close();
            }
            return table;
        }
        /// <summary>
        /// 批量导入并返回备注
        /// </summary>
        /// <param name="dto">UserLike列表数量</param>
        /// <param name="userId">导入人Id</param> 
        /// <param name="query">SQL语句</param>
        /// <param name="parameters">参数</param>
        public string ExcelData(UserLikeExcelDto dto, string userId, string query, object parameters = null)
        {
            // This stays unchanged on success, so a caller can detect failure by a returned
            // exception message.
            string notes = "";
            List<UserLikeDto> list = dto.List;
            // Column names are lowercased and split on commas, and the same list supplies both the
            // column names and the parameter names in the insert below.
            List<string> lstSourceName = dto.ColumnSource.ToLower().Split(',').ToList();
            List<string> lstColumnName = dto.ColumnName.Split(',').ToList();

            // A single connection and transaction cover every row, so the import succeeds or fails
            // as a whole.
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                using (IDbTransaction tr = conn.BeginTransaction())
                {
                    try
                    {

                        // For ColumnSource "UserId,Title" this builds "insert into [UserLike]
                        // (userid,title) values (@userid,@title)". Dapper then runs it once per
                        // DTO in the list within the transaction tr.
                        conn.Execute($"insert into [UserLike] ({string.Join(",", lstSourceName)}) values (@{string.Join(",@", lstSourceName)})", list, tr);
                        tr.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any failing row rolls back all rows inserted so far. The exception is
                        // not rethrown but returned as the message text.
                        tr.Rollback();
                        notes = ex.Message;
                    }
                }
                conn.Close();
            }
            return notes;
        }
        #endregion

        public override Task<IEnumerable<UserLike>> GetAllPagedAsync(Func<UserLike, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<UserLike, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<UserLike>> GetAllPagedAsync(Func<UserLike, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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
    }
}
