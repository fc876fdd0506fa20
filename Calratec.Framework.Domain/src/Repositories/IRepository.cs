/*
 * Generic repository contract for a class entity looked up by an int id, covering reads, counts,
 * paging, query and execute calls on raw query strings with an optional parameters object, and
 * inserts, batch inserts, updates and deletes. Every operation comes as a synchronous method and a
 * Task-returning twin. The interface fixes no meaning for the returned ints, such as affected rows
 * or a new id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calratec.Framework.Domain.Repositories
{
    /// <summary>
    /// 仓储接口
    /// </summary>
    public interface IRepository<TEntity> where TEntity : class
    {
        TEntity Single(int id);
        Task<TEntity> SingleAsync(int id);
        IEnumerable<TEntity> GetAll();
        Task<IEnumerable<TEntity>> GetAllAsync();
        /// <summary>
        /// The two paged overloads differ in sorting: this one takes a property name as a string,
        /// the next one or more key selectors; both filter with a delegate Func, not an expression.
        /// </summary>
        Task<IEnumerable<TEntity>> GetAllPagedAsync(Func<TEntity, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true);
        Task<IEnumerable<TEntity>> GetAllPagedAsync(Func<TEntity, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<TEntity, object>[] sortingExpression);
        int Count();
        Task<int> CountAsync();
        IEnumerable<TEntity> Query(string query, object parameters = null);
        Task<IEnumerable<TEntity>> QueryAsync(string query, object parameters = null);
        IEnumerable<TAny> Query<TAny>(string query, object parameters = null) where TAny : class;
        Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null) where TAny : class;
        int Execute(string query, object parameters = null);
        Task<int> ExecuteAsync(string query, object parameters = null);
        int Insert(TEntity entity);
        Task<int> InsertAsync(TEntity entity);
        int InsertAndGetId(TEntity entity);
        Task<int> InsertAndGetIdAsync(TEntity entity);
        int BatchAdd(IEnumerable<TEntity> entities);
        Task<int> BatchAddAsync(IEnumerable<TEntity> entities);
        int Update(TEntity entity);
        Task<int> UpdateAsync(TEntity entity);
        int Delete(int id);
        Task<int> DeleteAsync(int id);
    }
}
