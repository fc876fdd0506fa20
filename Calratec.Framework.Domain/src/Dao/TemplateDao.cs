/*
 * Reads and writes rows of the Template table with Dapper, plus the TemplateColumn rows that
 * belong to a template. The data methods all follow one path: open a connection from
 * CalratecDbConnection, build one or two SQL strings, pass them to Dapper with an entity, an
 * anonymous parameter object or a caller's filter, then close the connection before returning.
 * Filter strings from callers are glued onto fixed SELECT, COUNT or DELETE text, so they must be
 * SQL fragments whose values arrive through named parameters. No method keeps state between calls
 * or opens a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Dapper;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Entities.Model;

namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Data access for Template rows. Every method opens its own connection from
    /// CalratecDbConnection and disposes it at the end of its using block, so no connection or
    /// transaction is shared between calls.
    /// </summary>
    public class TemplateDao : Calratec.Framework.Domain.Repositories.RepositoryBase<Calratec.Framework.Domain.Entities.Model.Template>
    {
        #region 实体对象操作

        /// <summary>
        /// 单选
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public Calratec.Framework.Domain.Entities.Model.Template Single(string Id)
        {
            Calratec.Framework.Domain.Entities.Model.Template result = new Calratec.Framework.Domain.Entities.Model.Template();

            // Disposal at the end of the using block also closes the connection when the query
            // throws before Close is reached.
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						FROM Template 
						WHERE Id=@Id ";
                // The new Template built above is replaced here. QuerySingleOrDefault returns null
                // when no row has this Id and throws if more than one row does, so callers must
                // check for null.
                result = conn.QuerySingleOrDefault<Calratec.Framework.Domain.Entities.Model.Template>(sql, new { Id = Id });
                conn.Close();
            }
            return result;
        }

        public Calratec.Framework.Domain.Entities.Model.Template Singles(string query, object parameters = null)
        {
            Calratec.Framework.Domain.Entities.Model.Template result = new Calratec.Framework.Domain.Entities.Model.Template();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT  top 1
						Id,Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						FROM Template 
						WHERE 1=1 " + query;
                // TOP 1 limits the result to at most one row, so QuerySingleOrDefault cannot reach
                // its more-than-one-row exception here.
                result = conn.QuerySingleOrDefault<Calratec.Framework.Domain.Entities.Model.Template>(sql, parameters);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Same query and same null-when-missing result as Single(string), but it awaits Dapper's
        /// async call. conn.Open() is still synchronous, so the calling thread blocks while the
        /// connection opens.
        /// </summary>
        public async Task<Calratec.Framework.Domain.Entities.Model.Template> SingleAsync(string Id)
        {
            Calratec.Framework.Domain.Entities.Model.Template model = new Calratec.Framework.Domain.Entities.Model.Template();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State 
						FROM Template 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<Calratec.Framework.Domain.Entities.Model.Template>(sql, new { Id = Id }); ;
                conn.Close();
            }
            return model;
        }

        #endregion
        #region 重写基类
        /// <summary>
        /// IEnumerable<Template> 所有Template
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> GetAll()
        {
            IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> result;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State 
						FROM Template";
                // Dapper's Query buffers by default, so every row is read into memory before Close
                // runs. The returned sequence stays usable after the connection is gone, and an
                // empty table gives an empty sequence, not null.
                result = conn.Query<Calratec.Framework.Domain.Entities.Model.Template>(sql);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// IEnumerable<Template> 所有Template
        /// </summary>
        /// <returns></returns>
        public override async Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.Template>> GetAllAsync()
        {
            IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State 
						FROM Template ";
                // QueryAsync also buffers by default, so all rows are loaded before the using
                // block ends.
                list = await conn.QueryAsync<Calratec.Framework.Domain.Entities.Model.Template>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// int 所有资料的条数
        /// </summary>
        /// <returns></returns>
        public override int Count()
        {
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // COUNT(1) counts rows whatever their column values are; an empty table gives 0.
                string sql = @"SELECT COUNT(1) FROM Template ";
                result = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// int 所有资料的条数
        /// </summary>
        /// <returns></returns>
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Template ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// IEnumerable<Template>Calratec.Framework.Domain.Entities.Model.Template
        /// </summary>
        /// <param name="query">首条件为 and或OR</param>
        /// <param name="parameters">匿名参数</param>
        /// <returns></returns>
        public override IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> Query(string query, object parameters = null)
        {
            // The filter follows the same rule as Singles: a leading space and AND or OR, with
            // values passed in parameters. Dapper maps result columns onto Template properties by
            // name.
            IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> result;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						FROM Template 
						WHERE 1=1 " + query;
                result = conn.Query<Calratec.Framework.Domain.Entities.Model.Template>(sql, parameters);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 泛型查询
        /// </summary>
        /// <param name="query"></param>
        /// <param name="pages"></param>
        /// <param name="order"></param>
        /// <param name="count"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            // Returns one page of matching rows and, through count, the number of all rows that
            // match the filter, no matter what order and pages say. Both statements use the same
            // query text and parameters, so the total and the page always share one filter.
            IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> result;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                //查询总行数
                string sqlcount = @"select count(1) from Template where 1=1" + query;
                count = conn.ExecuteScalar<int>(sqlcount, parameters);
                //查询一页
                string sql = @"SELECT 
						Id,Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						FROM Template 
						WHERE 1=1 " + query + order + pages;
                result = conn.Query<Calratec.Framework.Domain.Entities.Model.Template>(sql, parameters);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// IEnumerable<Template>Calratec.Framework.Domain.Entities.Model.Template
        /// </summary>
        /// <param name="query">首条件为 and或OR</param>
        /// <param name="parameters">匿名参数</param>
        /// <returns></returns>
        public override async Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.Template>> QueryAsync(string query, object parameters = null)
        {
            // This method has no explicit Close. Disposing the connection at the end of the using
            // block closes it after the awaited, buffered query has read all rows.
            IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						FROM Template 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<Calratec.Framework.Domain.Entities.Model.Template>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// 执行SQL语句 插 删 改
        /// </summary>
        /// <param name="query">执行语句可以是插入 更新 删除  返回值int影响行数</param>
        /// <param name="parameters">Dapper匿名参数</param>
        /// <returns></returns>
        public override int Execute(string query, object parameters = null)
        {
            // Runs the caller's SQL unchanged and returns the affected-row count Dapper reports.
            // If parameters is an enumerable of objects, Dapper runs the statement once per
            // element and adds up the counts.
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                result = conn.Execute(sql, parameters);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        ///执行SQL语句 插 删 改
        /// </summary>
        /// <param name="query">执行语句可以是插入 更新 删除  返回值int影响行数</param>
        /// <param name="parameters">Dapper匿名参数</param>
        /// <returns></returns>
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

        /// <summary>
        /// 插入Template
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Insert(Calratec.Framework.Domain.Entities.Model.Template entity)
        {
            // Dapper binds each @name to the entity property with the same name, so all nine
            // columns, Id included, come from the entity. The result is the affected-row count, 1
            // when the row is written.
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Template] (
Id,							Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						) VALUES(
@Id,							@Name,@NameEnglish,@MenuName,@TableName,@CreateTime,@CreateId,@RoleId,@State
						)";
                result = conn.Execute(sql, entity);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 插入Template
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAsync(Calratec.Framework.Domain.Entities.Model.Template entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Template] (
Id,							Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						) VALUES(
@Id,							@Name,@NameEnglish,@MenuName,@TableName,@CreateTime,@CreateId,@RoleId,@State
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Inserts as Insert does, then reads SCOPE_IDENTITY() in the same batch, which is the last
        /// identity value created in this scope on this connection. ExecuteScalar returns it as an
        /// object, and Convert.ToInt32 turns it into the int result.
        /// </summary>
        public override int InsertAndGetId(Calratec.Framework.Domain.Entities.Model.Template entity)
        {
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Template] (
Id,							Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						) VALUES(
@Id,							@Name,@NameEnglish,@MenuName,@TableName,@CreateTime,@CreateId,@RoleId,@State
						) Select SCOPE_IDENTITY();";
                result = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Async form of InsertAndGetId: same batch and the same Convert.ToInt32 on the awaited
        /// scalar.
        /// </summary>
        public override async Task<int> InsertAndGetIdAsync(Calratec.Framework.Domain.Entities.Model.Template entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Template] (
Id,							Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						) VALUES(
@Id,							@Name,@NameEnglish,@MenuName,@TableName,@CreateTime,@CreateId,@RoleId,@State
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Dapper runs the INSERT once per entity and returns the sum of affected rows. For
        /// example, three entities give 3, and an empty sequence gives 0. No transaction wraps the
        /// loop, so rows inserted before a failing entity stay in the table.
        /// </summary>
        public override int BatchAdd(IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> entities)
        {
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Template] (
Id,							Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						) VALUES(
@Id,							@Name,@NameEnglish,@MenuName,@TableName,@CreateTime,@CreateId,@RoleId,@State
						)";
                result = conn.Execute(sql, entities);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Async form of BatchAdd with the same per-entity execution and summed count.
        /// </summary>
        public override async Task<int> BatchAddAsync(IEnumerable<Calratec.Framework.Domain.Entities.Model.Template> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Template] (
Id,							Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						) VALUES(
@Id,							@Name,@NameEnglish,@MenuName,@TableName,@CreateTime,@CreateId,@RoleId,@State
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 更新Template
        /// </summary>
        /// <param name="entity">Template实体</param>
        /// <returns></returns>
        public override int Update(Calratec.Framework.Domain.Entities.Model.Template entity)
        {
            // Writes every column except Id from the entity, CreateTime and CreateId included, so
            // the entity must carry the stored values for fields that should keep them. Returns 0
            // when no row has the entity's Id.
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Template] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							MenuName = @MenuName,
							TableName = @TableName,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							RoleId = @RoleId,
                            State = @State
						WHERE Id=@Id ";
                result = conn.Execute(sql, entity);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 更新Template
        /// </summary>
        /// <param name="entity">Template实体</param>
        /// <returns></returns>
        public override async Task<int> UpdateAsync(Calratec.Framework.Domain.Entities.Model.Template entity)
        {
            // Async form of Update; same column list and the same 0 result when the Id matches
            // nothing.
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Template] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							MenuName = @MenuName,
							TableName = @TableName,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							RoleId = @RoleId,
                            State = @State
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 删除Template资料
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Delete(string Id)
        {
            // Returns the number of rows removed, 0 when no row has this Id.
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Template] WHERE Id = @Id ";
                result = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 按条件删除资料
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int DeleteWhere(string query, object parameters = null)
        {

            // Unlike Query, the fragment goes straight after WHERE with no 1=1 in front, so it
            // must be a full condition such as "Id=@Id" with no leading AND. An empty query leaves
            // the statement ending in WHERE, which the server rejects instead of deleting rows.
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Template] WHERE  " + query;
                result = conn.Execute(sql, parameters);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 删除Template资料
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<int> DeleteAsync(string Id)
        {
            // Async form of Delete(string); returns the awaited count of rows removed.
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Template] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        #endregion
        /// <summary>
        /// 更新是否显示菜单
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int UpdateIsShow(string Id)
        {
            // Flips the isshow column: 1 becomes 0, and any other value, including 0 and NULL,
            // becomes 1. Calling it twice on a row with isshow 1 therefore leaves 1. Returns the
            // number of rows with this Id.
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update Template set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                result = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int UpdateOrders(object parameters = null)
        {
            // parameters must expose Orders and Id properties. Passing a list such as
            // [{Id="a",Orders=1},{Id="b",Orders=2}] makes Dapper run the update once per item and
            // return 2 if both rows exist. With null parameters, @Orders and @Id are never bound
            // and the statement fails on the server.
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update [Template] set Orders=@Orders WHERE  Id=@Id";
                result = conn.Execute(sql, parameters);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 返回一个结果集
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public System.Data.DataTable QueryExcelTable(string query, object parameters = null)
        {
            // query is a complete statement, not a filter fragment.
            System.Data.DataTable result = new System.Data.DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                IDataReader myReader = conn.ExecuteReader(query, parameters);
                // DataTable.Load builds columns from the reader's schema and copies every row, so
                // the table keeps its data after the connection closes. A SELECT that matches no
                // rows gives a table with columns but no rows.
                result.Load(myReader);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 插入Template和Template_Column
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertAndTemplate(TemplateDto entity)
        {
            // Inserts the template row from the DTO's own properties, then one TemplateColumn row
            // for each item in entity.ColumnList, and returns the sum. For example, a template
            // with four columns gives 1 + 4 = 5. TemplateId on each column item is bound as it
            // stands, and nothing here copies entity.Id into it, so the caller has to set it
            // first.
            int result = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sqlTemplate = @"INSERT INTO [Template] (
Id,							Name,NameEnglish,MenuName,TableName,CreateTime,CreateId,RoleId,State
						) VALUES(
@Id,							@Name,@NameEnglish,@MenuName,@TableName,@CreateTime,@CreateId,@RoleId,@State
						)";
                string sqlTemColumn = @"INSERT INTO [TemplateColumn] (
							TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required,Orders
						) VALUES(
							@TemplateId,@Props,@ColumnName,@AsName,@CreateTime,@CreateId,@ColumnType,@Required,@Orders
						)";
                // Both inserts run on one connection without a transaction, so if a column insert
                // fails, the Template row and any columns written before it stay in place. The
                // template row is written before its columns.
                result = conn.Execute(sqlTemplate, entity);
                // Dapper runs the column INSERT once per list item. An empty ColumnList adds 0,
                // which leaves result at 1.
                result += conn.Execute(sqlTemColumn, entity.ColumnList);
                conn.Close();
            }
            return result;
        }

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Template>> GetAllPagedAsync(Func<Template, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Template, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Template>> GetAllPagedAsync(Func<Template, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override Template Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Template> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
