/*
 * Reads and writes rows of the Comment table through Dapper, using T-SQL. Each method takes its
 * own connection from the inherited CalratecDbConnection property, opens it, runs its statements
 * and lets the using block dispose it. No state is kept between calls, so the methods can be
 * called in any order. Most filtered reads append a caller-supplied SQL fragment after a fixed
 * "WHERE 1=1", and bind its @-placeholders from the parameters object; DeleteWhere takes the whole
 * condition instead. Writes bind Comment properties to @-parameters of the same name, and the
 * batch variants pass a sequence so Dapper runs the statement once per element. ExcelData is the
 * only method that wraps its work in a transaction.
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
    /// Repository for Comment rows. It adds string-keyed lookups and deletes, paging, a per-user
    /// aggregate and an import path to the RepositoryBase&lt;Comment&gt; contract.
    /// </summary>
    public class CommentDao : RepositoryBase<Comment>
    {
        /// <summary>
        /// Looks up one comment by its string Id. Returns null when no row matches, because
        /// QuerySingleOrDefault replaces the placeholder object created below.
        /// </summary>
        public Comment Single(string Id)
        {
            var model = new Comment();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						FROM Comment 
						WHERE Id=@Id ";
                // Dapper's QuerySingleOrDefault throws if more than one row comes back, so this
                // depends on Id identifying at most one row.
                model = conn.QuerySingleOrDefault<Comment>(sql, new { Id = Id });
                conn.Close();
            }

            return model;
        }

        public Comment Singles(string query, object parameters = null)
        {
            var model = new Comment();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT  top 1
						Id,UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						FROM Comment 
						WHERE 1=1 " + query;
                model = conn.QuerySingleOrDefault<Comment>(sql, parameters);
                conn.Close();
            }

            return model;
        }

        /// <summary>
        /// Async form of Single with the same null-on-no-match result. The connection is still
        /// opened synchronously; only the query is awaited.
        /// </summary>
        public async Task<Comment> SingleAsync(string Id)
        {
            Comment model = new Comment();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls 
						FROM Comment 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<Comment>(sql, new { Id = Id });
                conn.Close();
            }

            return model;
        }

        /// <summary>
        /// Returns every row of the table. Dapper's Query buffers results by default, so the list
        /// is fully read before the connection is disposed and stays usable after return.
        /// </summary>
        public override IEnumerable<Comment> GetAll()
        {
            IEnumerable<Comment> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls 
						FROM Comment";
                list = conn.Query<Comment>(sql, null);
                conn.Close();
            }

            return list;
        }

        public override async Task<IEnumerable<Comment>> GetAllAsync()
        {
            IEnumerable<Comment> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls 
						FROM Comment ";
                list = await conn.QueryAsync<Comment>(sql, null);
                conn.Close();
            }

            return list;
        }

        /// <summary>
        /// COUNT(1) counts all rows with no filter; ExecuteScalar&lt;int&gt; converts the single
        /// scalar result.
        /// </summary>
        public override int Count()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT COUNT(1) FROM Comment ";
                rel = conn.ExecuteScalar<int>(sql, null);
                conn.Close();
            }

            return rel;
        }

        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT COUNT(1) FROM Comment ";
                rel = await conn.ExecuteScalarAsync<int>(sql, null);
                conn.Close();
            }

            return rel;
        }

        public override IEnumerable<Comment> Query(string query, object parameters = null)
        {
            IEnumerable<Comment> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						FROM Comment 
						WHERE 1=1 " + query;
                list = conn.Query<Comment>(sql, parameters);
                conn.Close();
            }

            return list;
        }

        /// <summary>
        /// Runs two statements on one connection. The first counts all rows matching the filter;
        /// the second fetches one page of them. The count therefore covers the whole filtered set,
        /// not the page.
        /// </summary>
        public IEnumerable<Comment> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<Comment> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // No space follows "1=1" here, so the query fragment must begin with a space, as
                // in " AND Status=@s".
                var csql = @"select count(1) from Comment where 1=1" + query;
                count = conn.ExecuteScalar<int>(csql, parameters);
                // The order and pages strings are appended verbatim, in that order. For example,
                // order " ORDER BY CreateTime DESC" with pages " OFFSET 20 ROWS FETCH NEXT 10 ROWS
                // ONLY" gives rows 21 to 30. With 35 matches, count is still 35. T-SQL accepts
                // OFFSET/FETCH only after an ORDER BY.
                string sql = @"SELECT 
						Id,UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						FROM Comment 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<Comment>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Builds a per-user summary of the filtered comments, joined to users through CreateId.
        /// Each result is a Comment with only Ext, NickName and AvatarUrl filled; its other
        /// properties keep their defaults. count is the number of distinct users who have at least
        /// one matching comment.
        /// </summary>
        public IEnumerable<Comment> QueryPages(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<Comment> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var csql = @"select count(distinct b.Id) from (select * from Comment WHERE 1=1 " + query + @") a inner join users b on a.CreateId=b.id";
                count = conn.ExecuteScalar<int>(csql, parameters);
                // For each user, sums Ext, ExtFlag and ExtMore over their comments, with NULL
                // counted as 0. Take a user with two comments, (Ext 1, ExtFlag NULL, ExtMore 2)
                // and (3, 0, 0): the sums are 4 + 0 + 2, giving ext = 6. The alias ext is mapped
                // back to the Ext property by name. Because the query is grouped, order may only
                // use grouped columns or aggregates, for example " ORDER BY ext DESC".
                string sql = @"SELECT 
sum( isnull(a.Ext,0))+sum(isnull(a.ExtFlag,0))+sum(isnull(a.ExtMore,0)) ext,
					b.NickName,b.AvatarUrl
						FROM (select * from Comment WHERE 1=1 " + query + @") a inner join users b on a.CreateId=b.id
						group by b.Id,b.NickName,b.AvatarUrl " + order + pages;
                list = conn.Query<Comment>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Async form of Query with the same fragment rule. No explicit Close is made; disposing
        /// the connection at the end of the using block closes it.
        /// </summary>
        public override async Task<IEnumerable<Comment>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Comment> list;

            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						FROM Comment 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<Comment>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// Runs the given statement verbatim, with nothing prefixed. Returns the affected-row count
        /// reported by the provider.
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
        /// Async form of Execute, also running the statement verbatim.
        /// </summary>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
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

        /// <summary>
        /// Inserts every column, including Id, which the caller must supply. Returns the
        /// affected-row count, so 1 for one inserted row.
        /// </summary>
        public override int Insert(Comment entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Comment] (
Id,							UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						) VALUES(
@Id,							@UnionId,@Groups,@Types,@Status,@TableName,@CommentType,@ParentId,@Title,@Imgurl,@UserId,@NickName,@AvatarUrl,@Tags,@RoomType,@Tel,@Email,@Address,@Ip,@Content,@CreateId,@CreateTime,@Ext,@ExtFlag,@ExtMore,@Urls
						)";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Async form of Insert with the same caller-supplied Id.
        /// </summary>
        public override async Task<int> InsertAsync(Comment entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Comment] (
Id,							UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						) VALUES(
@Id,							@UnionId,@Groups,@Types,@Status,@TableName,@CommentType,@ParentId,@Title,@Imgurl,@UserId,@NickName,@AvatarUrl,@Tags,@RoomType,@Tel,@Email,@Address,@Ip,@Content,@CreateId,@CreateTime,@Ext,@ExtFlag,@ExtMore,@Urls
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Same insert followed by SELECT SCOPE_IDENTITY() in one batch. The returned value is the
        /// identity generated in this scope, converted to int by ExecuteScalar&lt;int&gt;.
        /// </summary>
        public override int InsertAndGetId(Comment entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Comment] (
Id,							UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						) VALUES(
@Id,							@UnionId,@Groups,@Types,@Status,@TableName,@CommentType,@ParentId,@Title,@Imgurl,@UserId,@NickName,@AvatarUrl,@Tags,@RoomType,@Tel,@Email,@Address,@Ip,@Content,@CreateId,@CreateTime,@Ext,@ExtFlag,@ExtMore,@Urls
						) Select SCOPE_IDENTITY();";
                rel = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();
            }

            return rel;

        }

        /// <summary>
        /// Async form of InsertAndGetId, returning the SCOPE_IDENTITY value the same way.
        /// </summary>
        public override async Task<int> InsertAndGetIdAsync(Comment entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Comment] (
Id,							UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						) VALUES(
@Id,							@UnionId,@Groups,@Types,@Status,@TableName,@CommentType,@ParentId,@Title,@Imgurl,@UserId,@NickName,@AvatarUrl,@Tags,@RoomType,@Tel,@Email,@Address,@Ip,@Content,@CreateId,@CreateTime,@Ext,@ExtFlag,@ExtMore,@Urls
						) Select SCOPE_IDENTITY();";
                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Dapper runs the insert once per element and sums the affected counts: three comments
        /// give 3, and an empty sequence gives 0. No transaction is opened, so rows inserted before
        /// a failing element remain.
        /// </summary>
        public override int BatchAdd(IEnumerable<Comment> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Comment] (
Id,							UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						) VALUES(
@Id,							@UnionId,@Groups,@Types,@Status,@TableName,@CommentType,@ParentId,@Title,@Imgurl,@UserId,@NickName,@AvatarUrl,@Tags,@RoomType,@Tel,@Email,@Address,@Ip,@Content,@CreateId,@CreateTime,@Ext,@ExtFlag,@ExtMore,@Urls
						)";
                rel = conn.Execute(sql, entities);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Async form of BatchAdd with the same per-element execution and summed count.
        /// </summary>
        public override async Task<int> BatchAddAsync(IEnumerable<Comment> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Comment] (
Id,							UnionId,Groups,Types,Status,TableName,CommentType,ParentId,Title,Imgurl,UserId,NickName,AvatarUrl,Tags,RoomType,Tel,Email,Address,Ip,Content,CreateId,CreateTime,Ext,ExtFlag,ExtMore,Urls
						) VALUES(
@Id,							@UnionId,@Groups,@Types,@Status,@TableName,@CommentType,@ParentId,@Title,@Imgurl,@UserId,@NickName,@AvatarUrl,@Tags,@RoomType,@Tel,@Email,@Address,@Ip,@Content,@CreateId,@CreateTime,@Ext,@ExtFlag,@ExtMore,@Urls
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Overwrites every column except Id, including CreateId and CreateTime, with the entity's
        /// current values. Pass a fully loaded entity, for example one read with Single, or unset
        /// properties are written as their defaults. Returns 0 when no row has the given Id.
        /// </summary>
        public override int Update(Comment entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"UPDATE [Comment] SET 
							UnionId = @UnionId,
							Groups = @Groups,
							Types = @Types,
							Status = @Status,
							TableName = @TableName,
							CommentType = @CommentType,
							ParentId = @ParentId,
							Title = @Title,
							Imgurl = @Imgurl,
							UserId = @UserId,
							NickName = @NickName,
							AvatarUrl = @AvatarUrl,
							Tags = @Tags,
							RoomType = @RoomType,
							Tel = @Tel,
							Email = @Email,
							Address = @Address,
							Ip = @Ip,
							Content = @Content,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Ext = @Ext,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Urls = @Urls
						WHERE Id=@Id ";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Async form of Update with the same full-row overwrite.
        /// </summary>
        public override async Task<int> UpdateAsync(Comment entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"UPDATE [Comment] SET 
							UnionId = @UnionId,
							Groups = @Groups,
							Types = @Types,
							Status = @Status,
							TableName = @TableName,
							CommentType = @CommentType,
							ParentId = @ParentId,
							Title = @Title,
							Imgurl = @Imgurl,
							UserId = @UserId,
							NickName = @NickName,
							AvatarUrl = @AvatarUrl,
							Tags = @Tags,
							RoomType = @RoomType,
							Tel = @Tel,
							Email = @Email,
							Address = @Address,
							Ip = @Ip,
							Content = @Content,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Ext = @Ext,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Urls = @Urls
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Deletes by string Id. Returns 1 when the row existed and 0 when none matched.
        /// </summary>
        public int Delete(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"DELETE FROM [Comment] WHERE Id = @Id ";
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
                var sql = @"DELETE FROM [Comment] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Async form of the string-Id Delete, with the same 0-or-1 style result.
        /// </summary>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"DELETE FROM [Comment] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// Toggles isshow for one row: 1 becomes 0, and any other value, including NULL, becomes 1.
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"update Comment set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// The parameters must supply Orders and Id. If a sequence of such objects is passed,
        /// Dapper runs the update once per element, so several rows can be reordered in one call.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"update [Comment] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Runs the query verbatim and loads the whole result into a DataTable. The table's columns
        /// come from the result set, not from the Comment entity.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable dt = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var reader = conn.ExecuteReader(query, parameters);
                dt.Load(reader);
                conn.Close();
            }

            return dt;
        }

        /// <summary>
        /// Imports dto.List in one transaction. It returns an empty string on success, or the
        /// exception message after a rollback, which leaves none of the rows inserted.
        /// </summary>
        public string ExcelData(CommentExcelDto dto, string userId, string query, object parameters = null)
        {
            string rel = "";
            List<CommentDto> list = dto.List;//数据
            // Lowercased and split on commas; each name is used both as a column and as an
            // @-parameter bound from each CommentDto. For example, "Title,Content" yields "insert
            // into [Comment] (title,content) values (@title,@content)".
            List<string> columnSource = dto.ColumnSource.ToLower().Split(',').ToList();//列源名称
            List<string> columnName = dto.ColumnName.Split(',').ToList();//列自定义名称
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Passing the list makes Dapper run the insert once per CommentDto, all
                        // inside trans.
                        conn.Execute($"insert into [Comment] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", list, trans);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolling back undoes every row inserted earlier in this call. Only the
                        // message is kept and returned in place of the exception.
                        trans.Rollback();
                        rel = ex.Message;
                    }
                }

                conn.Close();
            }

            return rel;
        }

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Comment>> GetAllPagedAsync(Func<Comment, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Comment, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Comment>> GetAllPagedAsync(Func<Comment, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override Comment Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Comment> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
