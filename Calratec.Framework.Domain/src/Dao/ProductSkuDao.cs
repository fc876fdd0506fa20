/*
 * Gives data access to the ProductSku table through Dapper queries, plus two helpers that read the
 * ProductMultiple and Productspu tables when loading a single SKU. Every method follows the same
 * pattern: it takes the CalratecDbConnection from the base class inside a using block, opens it,
 * runs one SQL text with an anonymous object, an entity or a list as parameters, and returns the
 * mapped rows, a count or the number of affected rows. Many methods take a caller-written
 * condition string that is appended after "WHERE 1=1 ", so callers supply text such as " and
 * SpuId=@SpuId" together with matching parameters. Sync and async variants run the same SQL. The
 * methods share no state other than the inherited connection property, and they need no particular
 * call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;

namespace Calratec.Framework.Domain.Dao 
{
	/// <summary>
	/// Repository for ProductSku rows. The string Id is used as the key in the lookup, delete and
	/// update statements, and each row's column list is written out in full in every SELECT, INSERT
	/// and UPDATE.
	/// </summary>
	public class ProductSkuDao : RepositoryBase<ProductSku>
	{
	
		/// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns></returns>
		public ProductSku Single(string Id)
		{
			// This placeholder is overwritten by the query result, so the method returns null, not
			// an empty ProductSku, when no row has this Id.
			var entity = new ProductSku();
			// The using block disposes the connection when the method exits, including when the
			// query throws before Close is reached.
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The column list has to name ProductSku properties, because Dapper maps each
                // column to the property with the same name.
                string sql = $@"SELECT 
						Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						FROM ProductSku 
						WHERE Id=@Id ";
                // QuerySingleOrDefault returns null for zero rows and throws if the Id matches
                // more than one row.
                entity = conn.QuerySingleOrDefault<ProductSku>(sql, new { Id = Id });
				conn.Close();
			}
			return entity;
		}
		
		/// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="query">where条件</param>
        /// <param name="parameters">参数 匿名对象</param>
        /// <returns></returns>
		public ProductSkuDto SinglesMultiple(string query, Object parameters = null)
		{
			// The result is a ProductSkuDto rather than a ProductSku, so it can carry the extra
			// computed columns from the query below.
			var entity = new ProductSkuDto();
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The subqueries use @AccountId, so parameters must include AccountId even when
                // the query text does not use it. Multiple and MultipleIsshow come from the first
                // ProductMultiple row for this account and SPU, and Counts is the number of such
                // rows, so a missing row gives NULLs and Counts = 0. SkuIsshow is read from the
                // parent Productspu row. The SKU's own Multiple column is left out of the list, so
                // the DTO's Multiple comes only from ProductMultiple.
                string sql = $@"SELECT  top 1
					Multiple=(select top 1 Multiple from ProductMultiple where AccountId=@AccountId and SpuId=ProductSku.SpuId),
MultipleIsshow=(select top 1 Isshow from ProductMultiple where AccountId=@AccountId and SpuId=ProductSku.SpuId),
Counts=(select count(1) from ProductMultiple where AccountId=@AccountId and SpuId=ProductSku.SpuId),
SkuIsshow=(select top 1 Isshow from Productspu where  id=SpuId),
Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,CreateId,IsShow,Stock,IsDelete
						FROM ProductSku 
						WHERE 1=1 " + query;
                // TOP 1 caps the result at one row, so this call does not throw when the condition
                // matches several SKUs. It returns null when none match.
                entity = conn.QuerySingleOrDefault<ProductSkuDto>(sql, parameters);
				conn.Close();
			}
			return entity;
		}
		
		/// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="query">where条件</param>
        /// <param name="parameters">参数 匿名对象</param>
        /// <returns></returns>
		public ProductSku Singles(string query, Object parameters = null)
		{
			// As in Single, a missing row makes the method return null, not this new instance.
			var entity = new ProductSku();
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // query is appended straight after "WHERE 1=1 ", so it must be empty or start with
                // a connector. For example, " and Code=@Code" yields "WHERE 1=1  and Code=@Code",
                // and an empty string selects the first row of the whole table.
                string sql = $@"SELECT  top 1
						Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						FROM ProductSku 
						WHERE 1=1 " + query;
                // parameters must supply every @name used in query. It may be null when the
                // condition uses no parameters.
                entity = conn.QuerySingleOrDefault<ProductSku>(sql, parameters);
				conn.Close();
			}
			return entity;
		}

    /// <summary>
    /// Async counterpart of Single(string). It runs the same SELECT and also returns null when no
    /// row matches.
    /// </summary>
    public async Task<ProductSku> SingleAsync(string Id)
		{
			var model = new ProductSku();
			using (var conn = CalratecDbConnection)
            {
                 conn.Open();
                string sql = $@"SELECT 
						Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete 
						FROM ProductSku 
						WHERE Id=@Id ";
                // Dapper awaits the query and maps the row before the using block disposes the
                // connection.
                model = await conn.QuerySingleOrDefaultAsync<ProductSku>(sql, new {Id = Id});
				conn.Close();
			}
			return model;
		}


		/// <summary>
        /// 获取所有对象
        /// </summary>
        /// <returns></returns>
		public override IEnumerable<ProductSku> GetAll()
		{
			// Returns every row with no filter, including rows whose IsDelete flag is set.
			IEnumerable<ProductSku> list;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = $@"SELECT 
						Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete 
						FROM ProductSku";
                // Dapper's Query buffers by default, so the whole result is read into a list
                // before the connection is closed. That buffering is what lets the returned
                // enumerable be used after the using block.
                list = conn.Query<ProductSku>(sql);
				conn.Close();
			}
			return list;
		}

    /// <summary>
        /// 获取所有对象
        /// </summary>
        /// <returns></returns>
		public override async Task<IEnumerable<ProductSku>> GetAllAsync()
		{
			IEnumerable<ProductSku> list;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = $@"SELECT 
						Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete 
						FROM ProductSku ";
                list = await conn.QueryAsync<ProductSku>(sql);
				conn.Close();
			}
			return list;
		}

		/// <summary>
        /// 查询数量
        /// </summary>
        /// <returns></returns>
        public override int Count()
		{
			// Counts every row in the table, whatever the values of IsShow or IsDelete.
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // COUNT(1) always returns exactly one row, so ExecuteScalar<int> gets 0 for an
                // empty table, never null.
                string sql = $@"SELECT COUNT(1) FROM ProductSku ";
                rel = conn.ExecuteScalar<int>(sql);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
        /// 查询数量
        /// </summary>
        /// <returns></returns>
        public override async Task<int> CountAsync()
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                 conn.Open();
                string sql = $@"SELECT COUNT(1) FROM ProductSku ";
                // Same single-value count as Count(), awaited.
                rel = await conn.ExecuteScalarAsync<int>(sql);
				conn.Close();
			}
			return rel;
		}

		
        /// <summary>
        /// 根据条件获取对象
        /// </summary>
        /// <param name="query">where条件</param>
        /// <param name="parameters">参数 匿名对象</param>
        /// <returns></returns>
		public override IEnumerable<ProductSku> Query(string query, Object parameters = null)
		{
			IEnumerable<ProductSku> list;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // query follows "WHERE 1=1 " and needs a leading " and ..." (or is empty, which
                // returns the whole table). ORDER BY text can also be appended here, since it
                // comes last in the statement.
                string sql = @"SELECT 
						Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						FROM ProductSku 
						WHERE 1=1 " + query;
                // The result is buffered like GetAll, so it stays usable after the connection is
                // disposed.
                list = conn.Query<ProductSku>(sql, parameters);
				conn.Close();
			}
			return list;
		}
		
		/// <summary>
        /// 根据条件获取对象分页
        /// </summary>
        /// <param name="query">where条件</param>
        /// <param name="pages">分页条件 如：TOP (10)</param>
        /// <param name="order">排序</param>
        /// <param name="parameters">参数 匿名对象</param>
        /// <returns></returns>
		 public IEnumerable<ProductSku> QueryPage(string query,string pages,string order,out int count, Object parameters = null)
		{
			IEnumerable<ProductSku> list;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // There is no space after "1=1", so query must begin with a space, as in " and
                // IsDelete=0". Otherwise the text merges into "1=1and".
                string sqlcount = "select count(1) from ProductSku where 1=1" + query;
                // count is the total number of rows that match the condition, taken before
                // ordering and paging are applied. A caller can use it to compute the number of
                // pages, for example 45 matches with 10 per page gives 5 pages.
                count = conn.ExecuteScalar<int>(sqlcount, parameters);
                // The text is joined in the order condition, then order, then pages. Each piece
                // needs its own leading space, and pages is placed after the ORDER BY text at the
                // end of the statement.
                string sql = @"SELECT 
						Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						FROM ProductSku 
						WHERE 1=1 " + query + order + pages;
                // The same parameters object serves both the count and the page query, because
                // both use the same condition text.
                list = conn.Query<ProductSku>(sql, parameters);
				conn.Close();
			}
			return list;
		}
		
		/// <summary>
        /// 根据条件获取对象
        /// </summary>
        /// <param name="query">where条件</param>
        /// <param name="parameters">参数 匿名对象</param>
        /// <returns></returns>
        public override async Task<IEnumerable<ProductSku>> QueryAsync(string query, Object parameters = null)
		{
			IEnumerable<ProductSku> list;
			using (var conn = CalratecDbConnection)
            {
                 conn.Open();
                // Builds the same SELECT as Query(string, object), with the condition appended
                // after "WHERE 1=1 ".
                string sql = @"SELECT 
						Id,SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						FROM ProductSku 
						WHERE 1=1 " + query;
                // The awaited result is buffered, so the list is complete before the using block
                // disposes the connection.
                list = await conn.QueryAsync<ProductSku>(sql, parameters);
			}
			return list;
        }

        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="query">where条件</param>
        /// <param name="parameters">参数 匿名对象</param>
        /// <returns></returns>
		public override int Execute(string query, Object parameters = null)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Here query is a complete SQL statement, not a condition, and it is sent as-is.
                string sql = query;
                // Returns the number of rows the statement affected. If parameters is a list,
                // Dapper runs the statement once per element and adds up the counts.
                rel = conn.Execute(sql, parameters);
				conn.Close();
			}
			return rel;
		}
		
		/// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="query">where条件</param>
        /// <param name="parameters">参数 匿名对象</param>
        /// <returns></returns>
       	public override async Task<int> ExecuteAsync(string query, Object parameters = null)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // As in Execute, query must be a full statement. The returned count is the awaited
                // affected-row total.
                string sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
				conn.Close();
			}
			return rel;
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entity">对象</param>
        /// <returns></returns>
        public override int Insert(ProductSku entity)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Every column, including Id, is given explicitly from the entity's properties, so
                // the caller must set Id before inserting.
                string sql = @"INSERT INTO [ProductSku] (
Id,							SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						) VALUES(
@Id,							@SpuId,@Titles,@Title,@Imgurl,@Imgurls,@Param,@ParamName,@AttrPara,@AttrName,@AttrEnglish,@Hits,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@Limit,@Unit,@UnitGroup,@UnitExt,@CodeExt,@Codes,@Code,@Multiple,@CreateId,@IsShow,@Stock,@IsDelete
						)";
                // Returns the affected-row count, which is 1 for a successful single-row insert. A
                // failed insert, such as a duplicate key, surfaces as an exception from the
                // database.
                rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
        /// 插入
        /// </summary>
        /// <param name="entity">对象</param>
        /// <returns></returns>
        public override async Task<int> InsertAsync(ProductSku entity)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [ProductSku] (
Id,							SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						) VALUES(
@Id,							@SpuId,@Titles,@Title,@Imgurl,@Imgurls,@Param,@ParamName,@AttrPara,@AttrName,@AttrEnglish,@Hits,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@Limit,@Unit,@UnitGroup,@UnitExt,@CodeExt,@Codes,@Code,@Multiple,@CreateId,@IsShow,@Stock,@IsDelete
						)";
                rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

		 /// <summary>
		 /// 插入并获取自增量
		 /// </summary>
		 /// <param name="entity">对象</param>
		 /// <returns></returns>
		public override int InsertAndGetId(ProductSku entity)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The same INSERT is followed by SELECT SCOPE_IDENTITY() in one batch. That
                // function reports the identity value produced by this insert in the current
                // scope, unaffected by inserts made elsewhere.
                string sql = @"INSERT INTO [ProductSku] (
Id,							SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						) VALUES(
@Id,							@SpuId,@Titles,@Title,@Imgurl,@Imgurls,@Param,@ParamName,@AttrPara,@AttrName,@AttrEnglish,@Hits,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@Limit,@Unit,@UnitGroup,@UnitExt,@CodeExt,@Codes,@Code,@Multiple,@CreateId,@IsShow,@Stock,@IsDelete
						) Select SCOPE_IDENTITY();";
                // ExecuteScalar reads the single value from the trailing SELECT and converts it to
                // int.
                rel = conn.ExecuteScalar<int>(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		 /// 插入并获取自增量
		 /// </summary>
		 /// <param name="entity">对象</param>
		 /// <returns></returns>
		public override async Task<int> InsertAndGetIdAsync(ProductSku entity)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                 conn.Open();
                string sql = @"INSERT INTO [ProductSku] (
Id,							SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						) VALUES(
@Id,							@SpuId,@Titles,@Title,@Imgurl,@Imgurls,@Param,@ParamName,@AttrPara,@AttrName,@AttrEnglish,@Hits,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@Limit,@Unit,@UnitGroup,@UnitExt,@CodeExt,@Codes,@Code,@Multiple,@CreateId,@IsShow,@Stock,@IsDelete
						) Select SCOPE_IDENTITY();";
                // Async form: the INSERT and SCOPE_IDENTITY() run as one batch, and the scalar is
                // converted to int after awaiting.
                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
				conn.Close();
			}
			return rel;
		}


		/// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="entitys">对象</param>
        /// <returns></returns>
		public override int BatchAdd(IEnumerable<ProductSku> entities)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // One parameterized INSERT is reused for every entity in the batch.
                string sql = @"INSERT INTO [ProductSku] (
Id,							SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						) VALUES(
@Id,							@SpuId,@Titles,@Title,@Imgurl,@Imgurls,@Param,@ParamName,@AttrPara,@AttrName,@AttrEnglish,@Hits,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@Limit,@Unit,@UnitGroup,@UnitExt,@CodeExt,@Codes,@Code,@Multiple,@CreateId,@IsShow,@Stock,@IsDelete
						)";
                // Dapper enumerates entities and runs the INSERT once per element on this
                // connection. The result is the sum of affected rows, so 3 entities give 3, and an
                // empty sequence gives 0 without touching the table.
                rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
		}
		
		/// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="entitys">对象</param>
        /// <returns></returns>
		public override async Task<int> BatchAddAsync(IEnumerable<ProductSku> entities)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [ProductSku] (
Id,							SpuId,Titles,Title,Imgurl,Imgurls,Param,ParamName,AttrPara,AttrName,AttrEnglish,Hits,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,Limit,Unit,UnitGroup,UnitExt,CodeExt,Codes,Code,Multiple,CreateId,IsShow,Stock,IsDelete
						) VALUES(
@Id,							@SpuId,@Titles,@Title,@Imgurl,@Imgurls,@Param,@ParamName,@AttrPara,@AttrName,@AttrEnglish,@Hits,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@Limit,@Unit,@UnitGroup,@UnitExt,@CodeExt,@Codes,@Code,@Multiple,@CreateId,@IsShow,@Stock,@IsDelete
						)";
                // Runs the same per-element INSERT as BatchAdd, awaited, and returns the summed
                // row count.
                rel = await conn.ExecuteAsync(sql, entities);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">对象</param>
        /// <returns></returns>
        public override int Update(ProductSku entity)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                 conn.Open();
                // Overwrites every column except Id from the entity. Properties left unset on the
                // entity therefore replace the stored values, for example with NULL or 0.
                string sql = @"UPDATE [ProductSku] SET 
							SpuId = @SpuId,
							Titles = @Titles,
							Title = @Title,
							Imgurl = @Imgurl,
							Imgurls = @Imgurls,
							Param = @Param,
							ParamName = @ParamName,
							AttrPara = @AttrPara,
							AttrName = @AttrName,
							AttrEnglish = @AttrEnglish,
							Hits = @Hits,
							CreateTime = @CreateTime,
							Price = @Price,
							PriceSelling = @PriceSelling,
							PriceMembershi = @PriceMembershi,
							PriceBuying = @PriceBuying,
							PriceTrade = @PriceTrade,
							PriceImport = @PriceImport,
							PriceSpecial = @PriceSpecial,
							PriceExt = @PriceExt,
							Limit = @Limit,
							Unit = @Unit,
							UnitGroup = @UnitGroup,
							UnitExt = @UnitExt,
							CodeExt = @CodeExt,
							Codes = @Codes,
							Code = @Code,
							Multiple = @Multiple,
							CreateId = @CreateId,
							IsShow = @IsShow,
							Stock = @Stock,
							IsDelete = @IsDelete
						WHERE Id=@Id ";
                // Returns 1 when a row with entity.Id exists and 0 when none does. A missing row
                // does not raise an error.
                rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}
//修改数量
public int Update(List<ProductSku> entities)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                 conn.Open();
                // Subtracts each entity's Stock from the stored value instead of assigning it. For
                // example, a stored Stock of 10 and an entity Stock of 3 leave 7. Only Id and
                // Stock are read from each entity.
                string sql = @"UPDATE [ProductSku] SET 
							Stock = Stock-@Stock
						WHERE Id=@Id ";
                // Executes once per list element. If two elements share an Id, both amounts are
                // subtracted, and the return value is the total number of rows touched.
                rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
		}

		public int Updates(List<ProductSku> entities)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                 conn.Open();
                // Same full-row overwrite as Update(ProductSku), applied to a whole list.
                string sql = @"UPDATE [ProductSku] SET 
							SpuId = @SpuId,
							Titles = @Titles,
							Title = @Title,
							Imgurl = @Imgurl,
							Imgurls = @Imgurls,
							Param = @Param,
							ParamName = @ParamName,
							AttrPara = @AttrPara,
							AttrName = @AttrName,
							AttrEnglish = @AttrEnglish,
							Hits = @Hits,
							CreateTime = @CreateTime,
							Price = @Price,
							PriceSelling = @PriceSelling,
							PriceMembershi = @PriceMembershi,
							PriceBuying = @PriceBuying,
							PriceTrade = @PriceTrade,
							PriceImport = @PriceImport,
							PriceSpecial = @PriceSpecial,
							PriceExt = @PriceExt,
							Limit = @Limit,
							Unit = @Unit,
							UnitGroup = @UnitGroup,
							UnitExt = @UnitExt,
							CodeExt = @CodeExt,
							Codes = @Codes,
							Code = @Code,
							Multiple = @Multiple,
							CreateId = @CreateId,
							IsShow = @IsShow,
							Stock = @Stock,
							IsDelete = @IsDelete
						WHERE Id=@Id ";
                // Dapper runs the UPDATE once per element and returns the summed affected rows.
                // Elements whose Id matches no row add 0.
                rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
		}
		
		/// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">对象</param>
        /// <returns></returns>
		public override async Task<int> UpdateAsync(ProductSku entity)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                 conn.Open();
                string sql = @"UPDATE [ProductSku] SET 
							SpuId = @SpuId,
							Titles = @Titles,
							Title = @Title,
							Imgurl = @Imgurl,
							Imgurls = @Imgurls,
							Param = @Param,
							ParamName = @ParamName,
							AttrPara = @AttrPara,
							AttrName = @AttrName,
							AttrEnglish = @AttrEnglish,
							Hits = @Hits,
							CreateTime = @CreateTime,
							Price = @Price,
							PriceSelling = @PriceSelling,
							PriceMembershi = @PriceMembershi,
							PriceBuying = @PriceBuying,
							PriceTrade = @PriceTrade,
							PriceImport = @PriceImport,
							PriceSpecial = @PriceSpecial,
							PriceExt = @PriceExt,
							Limit = @Limit,
							Unit = @Unit,
							UnitGroup = @UnitGroup,
							UnitExt = @UnitExt,
							CodeExt = @CodeExt,
							Codes = @Codes,
							Code = @Code,
							Multiple = @Multiple,
							CreateId = @CreateId,
							IsShow = @IsShow,
							Stock = @Stock,
							IsDelete = @IsDelete
						WHERE Id=@Id ";
                // Awaited single-entity overwrite. It returns 0 when no row has entity.Id.
                rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
        /// 删除
        /// </summary>
        /// <param name="Id">主键值</param>
        /// <returns></returns>
		public int Delete(string Id)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Returns 1 when the row existed and 0 otherwise.
                string sql = @"DELETE FROM [ProductSku] WHERE Id = @Id ";
                rel = conn.Execute(sql, new { Id = Id});
				conn.Close();
			}
			return rel;
		}
		
		/// <summary>
        /// 根据条件执行删除
        /// </summary>
        /// <param name="query">where条件</param>
        /// <param name="parameters">参数 匿名对象</param>
        /// <returns></returns>
		public int DeleteWhere(string query, Object parameters = null)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Unlike the query methods, there is no "1=1" here. query must be a full condition
                // such as "SpuId=@SpuId" with no leading "and", and an empty query leaves a bare
                // WHERE that the database rejects.
                string sql = @"DELETE FROM [ProductSku] WHERE  " + query;
                // Returns how many rows the condition removed, which can be anywhere from 0 to the
                // whole table.
                rel = conn.Execute(sql, parameters);
				conn.Close();
			}
			return rel;
		}
		public async Task<int> DeleteAsync(string Id)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Same single-row delete as Delete(string), awaited.
                string sql = @"DELETE FROM [ProductSku] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id});
				conn.Close();
			}
			return rel;
        }

        /// <summary>
        /// 修改显示状态
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int UpdateIsShow(string Id)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Flips the flag: a stored 1 becomes 0, and any other value, including 0 or NULL,
                // becomes 1. Calling it twice on a row that starts at 1 restores 1.
                string sql = @"update ProductSku set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        public int UpdateOrders(Object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // parameters must expose both Orders and Id. Passing a list of such objects
                // updates several rows, one statement per element.
                string sql = @"update [ProductSku] set Orders=@Orders WHERE  Id=@Id";
                // Returns the number of rows updated, which is 0 when the Id is not found.
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        public DataTable QueryExcelTable(string query, Object parameters = null)
        {
            var dt = new DataTable();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // query is run as a complete statement, so its columns decide the DataTable's
                // columns.
                var reader = conn.ExecuteReader(query, parameters);
                // DataTable.Load reads every row from the reader into the table, so dt is fully
                // populated before the connection closes.
                dt.Load(reader);
                conn.Close();
            }
            return dt;
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string ExcelData(ProductSkuExcelDto dto, string userId, string query, Object parameters = null)
        {
            var rel = "";
            var data = dto.List;//数据
            // ColumnSource is a comma-separated list of table columns. It is lowercased so that
            // the column list and the @parameter names built from it use the same spelling.
            var columnSource = dto.ColumnSource.ToLower().Split(',').ToList();//SQL查询名称
            // ColumnName holds the header names, split on commas in the same way as ColumnSource.
            var columnName = dto.ColumnName.Split(',').ToList();//EXcel表头名称

            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // A transaction wraps the whole import, so either every row in data is inserted or
                // none are.
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Builds the INSERT from the column list. For example, a ColumnSource of
                        // "Title,Code" produces "insert into [ProductSku] (title,code) values
                        // (@title,@code)". With data as a list, Dapper runs the statement once per
                        // item inside trans.
                        conn.Execute($"insert into [ProductSku] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", data, trans);
                        // Commit runs only after every row has been inserted without an exception.
                        trans.Commit();
                    }
                    catch (Exception E)
                    {
                        // Rollback undoes any rows already inserted in this batch, so a failure
                        // part-way through leaves none of them.
                        trans.Rollback();

                        // The error is returned as text rather than rethrown, so the caller has to
                        // check the result.
                        rel = E.Message;
                    }
                }
                conn.Close();
            }

            // An empty string means the import committed. Any other value is the message of the
            // exception that caused the rollback.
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

        public override Task<IEnumerable<ProductSku>> GetAllPagedAsync(Func<ProductSku, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ProductSku, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<ProductSku>> GetAllPagedAsync(Func<ProductSku, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override ProductSku Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<ProductSku> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
