/*
 * Reads and writes the Role table through Dapper, with synchronous and asynchronous reads, counts,
 * inserts, updates and deletes, plus paging, a visibility toggle, an ordering update, a DataTable
 * export and a bulk import inside a transaction. Each method takes a connection from the inherited
 * connection property inside a using block, opens it, runs its statement (two for paging), and
 * disposes it at the end, so calls share no connection state. Filter methods append a caller's SQL
 * fragment after a "WHERE 1=1" stem, and values are bound through the parameters object. Insert
 * statements leave Id out so the table assigns it; the InsertAndGetId variants read it back.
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
    /// Implements the RepositoryBase contract for Role and adds helpers that take raw SQL fragments
    /// or whole statements from callers.
    /// </summary>
    public class RoleDao : RepositoryBase<Role>

    {
        /// <summary>
        /// Returns the row with the given Id, or null when none matches; QuerySingleOrDefault
        /// throws if the Id matches more than one row.
        /// </summary>
        public override Role Single(int Id)
        {
            Role model = new Role();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						FROM Role 
						WHERE Id=@Id ";
                model = conn.QuerySingleOrDefault<Role>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }

        public Role Singles(string query, object parameters = null)
        {
            Role model = new Role();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT  top 1
						Id,Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						FROM Role 
						WHERE 1=1 " + query;
                model = conn.QuerySingleOrDefault<Role>(sql, parameters);
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// Async form of Single with the same rules: null for no match, an exception for several.
        /// </summary>
        public override async Task<Role> SingleAsync(int Id)
        {
            Role model = new Role();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName 
						FROM Role 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<Role>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// Dapper's Query buffers by default, so all rows are read before the connection is
        /// disposed and the returned sequence stays usable afterward.
        /// </summary>
        public override IEnumerable<Role> GetAll()
        {
            IEnumerable<Role> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName 
						FROM Role";
                list = conn.Query<Role>(sql);
                conn.Close();
            }
            return list;
        }

        public override async Task<IEnumerable<Role>> GetAllAsync()
        {
            IEnumerable<Role> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName 
						FROM Role ";
                list = await conn.QueryAsync<Role>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// COUNT(1) counts every row, so an empty table gives 0; ExecuteScalar&lt;int&gt; converts
        /// the scalar to int.
        /// </summary>
        public override int Count()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Role ";
                rel = conn.ExecuteScalar<int>(sql);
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
                string sql = @"SELECT COUNT(1) FROM Role ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// The fragment must begin with a space and a clause such as " AND ..." or " ORDER BY ...";
        /// an empty string returns every row, the same as GetAll.
        /// </summary>
        public override IEnumerable<Role> Query(string query, object parameters = null)
        {
            IEnumerable<Role> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						FROM Role 
						WHERE 1=1 " + query;
                list = conn.Query<Role>(sql, parameters);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// Runs a count with the same filter and parameters first, so count is the total number of
        /// matches regardless of paging. It then appends query, order and pages in that order to
        /// the select. For example, " AND Status=1", " ORDER BY Id" and " OFFSET 20 ROWS FETCH NEXT
        /// 10 ROWS ONLY" return the third page of ten while count reports every match.
        /// </summary>
        public IEnumerable<Role> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<Role> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // This stem has no trailing space, so query must start with a space or "1=1" runs
                // into the fragment's first word.
                string csql = @"select count(1) from Role where 1=1" + query;
                count = conn.ExecuteScalar<int>(csql, parameters);
                string sql = @"SELECT 
						Id,Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						FROM Role 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<Role>(sql, parameters);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// Has no explicit Close; disposing the connection at the end of the using block closes it.
        /// </summary>
        public override async Task<IEnumerable<Role>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Role> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						FROM Role 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<Role>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// Runs the caller's complete statement unchanged and returns Dapper's affected-row count.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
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
        /// Returns the number of rows inserted, which is 1 on success.
        /// </summary>
        public override int Insert(Role entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Role] (
							Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						) VALUES(
							@Name,@NameEnglish,@Description,@Level,@ParentId,@ParentName,@IsShow,@Status,@CreateTime,@CreateId,@CreateName
						)";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> InsertAsync(Role entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Role] (
							Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						) VALUES(
							@Name,@NameEnglish,@Description,@Level,@ParentId,@ParentName,@IsShow,@Status,@CreateTime,@CreateId,@CreateName
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// The INSERT and SCOPE_IDENTITY run in one batch, so the identity read is the one this
        /// insert produced.
        /// </summary>
        public override int InsertAndGetId(Role entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Role] (
							Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						) VALUES(
							@Name,@NameEnglish,@Description,@Level,@ParentId,@ParentName,@IsShow,@Status,@CreateTime,@CreateId,@CreateName
						) Select SCOPE_IDENTITY();";
                // ExecuteScalar returns an object, and SCOPE_IDENTITY yields a numeric value, so
                // Convert.ToInt32 turns it into the int Id.
                rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> InsertAndGetIdAsync(Role entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Role] (
							Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						) VALUES(
							@Name,@NameEnglish,@Description,@Level,@ParentId,@ParentName,@IsShow,@Status,@CreateTime,@CreateId,@CreateName
						) Select SCOPE_IDENTITY();";
                // Same conversion as InsertAndGetId, applied after awaiting the scalar.
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Given a sequence, Dapper runs the INSERT once per element and sums the affected counts,
        /// so three roles return 3 and an empty sequence returns 0. There is no transaction, so
        /// rows inserted before a failing element stay in the table.
        /// </summary>
        public override int BatchAdd(IEnumerable<Role> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Role] (
							Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						) VALUES(
							@Name,@NameEnglish,@Description,@Level,@ParentId,@ParentName,@IsShow,@Status,@CreateTime,@CreateId,@CreateName
						)";
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async form of BatchAdd, with the same per-element execution and summed count.
        /// </summary>
        public override async Task<int> BatchAddAsync(IEnumerable<Role> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Role] (
							Name,NameEnglish,Description,Level,ParentId,ParentName,IsShow,Status,CreateTime,CreateId,CreateName
						) VALUES(
							@Name,@NameEnglish,@Description,@Level,@ParentId,@ParentName,@IsShow,@Status,@CreateTime,@CreateId,@CreateName
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Overwrites every column, the Create fields included, with the entity's values for the
        /// row whose Id matches. Unset properties write their defaults or NULL. Returns 0 when no
        /// row has that Id.
        /// </summary>
        public override int Update(Role entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Role] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							Description = @Description,
							Level = @Level,
							ParentId = @ParentId,
							ParentName = @ParentName,
							IsShow = @IsShow,
							Status = @Status,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							CreateName = @CreateName
						WHERE Id=@Id ";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async form of Update; it likewise rewrites every column of the matching row.
        /// </summary>
        public override async Task<int> UpdateAsync(Role entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Role] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							Description = @Description,
							Level = @Level,
							ParentId = @ParentId,
							ParentName = @ParentName,
							IsShow = @IsShow,
							Status = @Status,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							CreateName = @CreateName
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Returns 1 when the row existed and 0 when no row has that Id.
        /// </summary>
        public override int Delete(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Role] WHERE Id = @Id ";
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
                string sql = @"DELETE FROM [Role] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> DeleteAsync(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Role] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Flips IsShow inside one statement with no separate read. A value of 1 becomes 0, and any
        /// other value, including 0 or NULL, becomes 1. Returns 0 when no row has that Id.
        /// </summary>
        public int UpdateIsShow(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update Role set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// parameters must supply Orders and Id. Given a collection of such objects, Dapper updates
        /// each row in turn and returns the total count. Orders is not among the columns the read
        /// methods select.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update [Role] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// query is a full statement, not a fragment. DataTable.Load takes its columns from the
        /// result set and reads every row before the connection closes, so the table is usable
        /// afterward.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable rel = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                IDataReader dr = conn.ExecuteReader(query, parameters);
                rel.Load(dr);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Builds one INSERT from dto.ColumnSource, using each comma-separated name both as a
        /// column and as a parameter read from every RoleDto in dto.List. Returns an empty string
        /// on success, or the exception message after a rollback.
        /// </summary>
        public string ExcelData(RoleExcelDto dto, string userId, string query, object parameters = null)
        {
            string result = "";
            List<RoleDto> data = dto.List;
            // The names are lowercased, and whitespace around them is not trimmed, so "Name,
            // Level" yields a column named " level".
            List<string> columnSource = dto.ColumnSource.ToLower().Split(',').ToList();
            List<string> columnName = dto.ColumnName.Split(',').ToList();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                using (IDbTransaction t = conn.BeginTransaction())
                {
                    try
                    {
                        // For ColumnSource "Name,Level" this runs "insert into [Role] (name,level)
                        // values (@name,@level)" once per list item, all inside transaction t.
                        conn.Execute($"insert into [Role] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", data, t);
                        t.Commit();
                    }
                    catch (Exception e)
                    {
                        // Rolling back undoes the rows already inserted from the list, so a
                        // failure leaves none of them behind.
                        t.Rollback();
                        result = e.Message;
                    }
                }
                conn.Close();
            }
            return result;
        }

        public override Task<IEnumerable<Role>> GetAllPagedAsync(Func<Role, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Role, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Role>> GetAllPagedAsync(Func<Role, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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
