using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;

using Calratec.Framework.Domain.Helper;

namespace Calratec.Framework.Domain.Repositories
{
    /// <summary>
    /// 仓储实现基类
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    public abstract class RepositoryBase<TEntity> : IRepository<TEntity> where TEntity : class
    {
        /// <summary>
        /// 获取默认DB链接
        /// </summary>
        public IDbConnection CalratecDbConnection
        {
            // Every read builds a new connection object, so two reads give two separate
            // connections. The caller owns each one and must open and dispose it. The property
            // never caches or shares an instance.
            get
            {
                // Remains null when no provider name is configured, and that null is what the
                // getter then returns.
                IDbConnection con = null;

                string _calratecDbCls = "";
                string _calratecDbConn = "";

                // The provider name comes from app setting calratecDbCls and the connection string
                // from CalratecDbConn. Both are read again on every access.
                _calratecDbCls = Calratec.Framework.Infrastructure.Extension.StringExtension.ValueOfAppSetting("calratecDbCls");
                _calratecDbConn = Calratec.Framework.Infrastructure.Extension.StringExtension.ValueOfConnectionString("CalratecDbConn");

                // A null or empty provider name skips creation entirely. The result is then null
                // rather than a default SQL Server connection, so callers must check before use.
                if (!string.IsNullOrEmpty(_calratecDbCls))
                {
                    // Matching is exact and case-sensitive. For example, "sqlconnection" or
                    // "MySql" matches no case and drops to the default branch.
                    switch (_calratecDbCls)
                    {
                        case "SqlConnection":
                            // The constructor only parses the connection string and does not open
                            // it. Keywords that SqlClient does not recognise throw here, not at
                            // Open.
                            con = new SqlConnection(_calratecDbConn);
                            break;
                        case "MySqlConnection":
                            // Same connection string key as the SQL Server branch. The stored
                            // string must therefore be in MySQL syntax whenever calratecDbCls
                            // selects this provider.
                            con = new MySqlConnection(_calratecDbConn);
                            break;
                        // Any other non-empty provider name falls back to SQL Server. A misspelled
                        // MySQL setting therefore hands a MySQL-style string to SqlConnection,
                        // which may throw on unknown keywords.
                        default:
                            con = new SqlConnection(_calratecDbConn);
                            break;
                    }
                }

                // Returned unopened, or null as described above. Wrapping it in a using block lets
                // the caller close it whether or not the query fails.
                return con;
            }
        }

        /// <summary>
        /// 根据主键Id查询实体对象
        /// </summary>
        /// <param name="id">实体对象的Id</param>
        /// <returns>存在则返回相应实体对象，反之则返回Null</returns>
        public abstract TEntity Single(int id);

        /// <summary>
        /// 根据主键异步查询实体对象
        /// </summary>
        /// <param name="id">实体对象的Id</param>
        /// <returns>存在则返回相应实体对象，反之则返回Null</returns>
        public abstract Task<TEntity> SingleAsync(int id);

        /// <summary>
        /// 查询所有实体对象
        /// </summary>
        /// <returns>实体对象集合</returns>
        public abstract IEnumerable<TEntity> GetAll();

        /// <summary>
        /// 异步查询所有实体对象
        /// </summary>
        /// <returns>实体对象集合</returns>
        public abstract Task<IEnumerable<TEntity>> GetAllAsync();

        /// <summary>
        /// 分页查询实体对象集合
        /// </summary>
        /// <param name="predicate">查询条件</param>
        /// <param name="pageNumber">第几页</param>
        /// <param name="itemsPerPage">每页多少条</param>
        /// <param name="sortingProperty">排序字段</param>
        /// <param name="ascending">是否按升序排列</param>
        /// <returns></returns>
        public abstract Task<IEnumerable<TEntity>> GetAllPagedAsync(Func<TEntity, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true);
        /// <summary>
        /// 分页查询实体对象集合
        /// </summary>
        /// <param name="predicate">查询条件</param>
        /// <param name="pageNumber">第几页</param>
        /// <param name="itemsPerPage">每页多少条</param>
        /// <param name="ascending">是否按升序排序</param>
        /// <param name="sortingExpression">排序字段</param>
        /// <returns></returns>
        public abstract Task<IEnumerable<TEntity>> GetAllPagedAsync(Func<TEntity, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<TEntity, object>[] sortingExpression);

        /// <summary>
        /// 获取实体对象的数量
        /// </summary>
        /// <returns>数量</returns>
        public abstract int Count();

        /// <summary>
        /// 异步获取实体对象的数量
        /// </summary>
        /// <returns>数量</returns>
        public abstract Task<int> CountAsync();

        /// <summary>
        /// 查询返回实体，不返回实体局部属性
        /// </summary>
        /// <param name="query">SQL语句，参数以AT符号开头 如：AT</param>
        /// <param name="parameters">参数 如new
        /// {
        ///		UserId = 1,
        ///		Age = 25
        ///	}
        /// </param>
        /// <returns>实体对象集合</returns>
        public abstract IEnumerable<TEntity> Query(string query, object parameters = null);

        /// <summary>
        /// 异步查询返回实体，不返回实体局部属性
        /// </summary>
        /// <param name="query">SQL语句，参数以AT符号开头 如：AT</param>
        /// <param name="parameters">参数 如new
        /// {
        ///		UserId = 1,
        ///		Age = 25
        ///	}
        /// </param>
        /// <returns>实体对象集合</returns>
        public abstract Task<IEnumerable<TEntity>> QueryAsync(string query, object parameters = null);

        /// <summary>
        /// 查询返回任何任意实体类，返回任意实体类的所有属性
        /// </summary>
        /// <typeparam name="TAny">任意实体类</typeparam>
        /// <param name="query">SQL语句 参数以AT符号开头 如：AT</param>
        /// <param name="parameters">参数 如new
        /// {
        ///		UserId = 1,
        ///		Age = 25
        ///	}
        /// </param>
        /// <returns>任意实体类集合</returns>
        public abstract IEnumerable<TAny> Query<TAny>(string query, object parameters = null) where TAny : class;

        /// <summary>
        /// 异步查询返回任何任意实体类，返回任意实体类的所有属性
        /// </summary>
        /// <typeparam name="TAny">任意实体类</typeparam>
        /// <param name="query">SQL语句 参数以AT符号开头 如：AT</param>
        /// <param name="parameters">参数 如new
        /// {
        ///		UserId = 1,
        ///		Age = 25
        ///	}
        /// </param>
        /// <returns>任意实体类集合</returns>
        public abstract Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null) where TAny : class;

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="query">SQL语句 参数以AT符号开头 如：AT</param>
        /// <param name="parameters">参数 如new
        /// {
        ///		UserId = 1,
        ///		Age = 25
        ///	}
        /// </param>
        /// <returns>数量</returns>
        public abstract int Execute(string query, object parameters = null);

        /// <summary>
        /// 异步执行SQL
        /// </summary>
        /// <param name="query">SQL语句 参数以AT符号开头 如：AT</param>
        /// <param name="parameters">参数 如new
        /// {
        ///		UserId = 1,
        ///		Age = 25
        ///	}
        /// </param>
        /// <returns>数量</returns>
        public abstract Task<int> ExecuteAsync(string query, object parameters = null);

        /// <summary>
        /// 插入实体对象
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>影响行数</returns>
        public abstract int Insert(TEntity entity);

        /// <summary>
        /// 异步插入实体对象
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>影响行数</returns>
        public abstract Task<int> InsertAsync(TEntity entity);

        /// <summary>
        /// 插入实体对象，并返回Id
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>插入后的新主键Id</returns>
        public abstract int InsertAndGetId(TEntity entity);

        /// <summary>
        /// 异步插入实体对象，并返回Id
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>插入后的新主键Id</returns>
        public abstract Task<int> InsertAndGetIdAsync(TEntity entity);

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="entities">待新增的实体列表</param>
        /// <returns>成功新增实体数</returns>
        public abstract int BatchAdd(IEnumerable<TEntity> entities);

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="entities">待新增的实体列表</param>
        /// <returns>成功新增实体数</returns>
        public abstract Task<int> BatchAddAsync(IEnumerable<TEntity> entities);

        /// <summary>
        /// 更新实体对象
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>影响行数</returns>
        public abstract int Update(TEntity entity);

        /// <summary>
        /// 异步更新实体对象
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>影响行数</returns>
        public abstract Task<int> UpdateAsync(TEntity entity);

        /// <summary>
        /// 根据Id删除实体
        /// </summary>
        /// <param name="id">实体对象的Id</param>
        /// <returns>影响行数</returns>
        public abstract int Delete(int id);

        /// <summary>
        /// 异步根据Id删除实体
        /// </summary>
        /// <param name="id">实体对象的Id</param>
        /// <returns>影响行数</returns>
        public abstract Task<int> DeleteAsync(int id);
    }
}
