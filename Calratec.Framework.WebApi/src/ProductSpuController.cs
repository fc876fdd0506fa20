/*
 * Serves the product (SPU) and variant (SKU) endpoints of the Web API. They cover creating and
 * updating a product with its SKU list, filtered and paged listings, a detail view with related
 * data, deletes, a visibility toggle, sort order, Excel export and import, spec-combination
 * building and order pre-checks. Most actions append " and ..." SQL fragments to a service query
 * and bind the values through an anonymous parameter object. The service instances are static and
 * shared by all requests. The userId and platform values come from BaseController; when platform
 * is "h5", many queries add an isshow=1 filter, and the detail view adds extra data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using SS.WebApi.Models;
namespace Calratec.Framework.WebApi
{
    public class ProductSpuController : BaseController
    {
        /// <summary>
        /// Static readonly fields, so one instance of each service lives for the whole app domain
        /// and is shared by concurrent requests.
        /// </summary>
        private static readonly ProductSpuService ProductSpuService = new ProductSpuService();
        private static readonly ProductSkuService ProductSkuService = new ProductSkuService();
        private static readonly CommentService CommentService = new CommentService();
        private static readonly UserLikeService UserLikeService = new UserLikeService();
        private static readonly ArticleService ArticleService = new ArticleService();
        private static readonly AdinfoService AdinfoService = new AdinfoService();
        private static readonly AccountService AccountService = new AccountService();
        private static readonly ClassifyService ClassifyService = new ClassifyService();
        private static readonly AccountClassifyService AccountClassifyService = new AccountClassifyService();

        /// <summary>
        /// The SPU gets a fresh GUID first so every SKU can point at it through SpuId before either
        /// is stored. The returned code reflects only the SPU insert count; the outcome of the SKU
        /// BatchAdd does not affect it.
        /// </summary>
        public HttpResponseMessage PostProductSpuAppend(ProductSpuDto model)
        {
            DateTime now = DateTime.Now;
            model.Id = Guid.NewGuid().ToString();
            // An empty SKU list is rejected here, before the Max and Min calls below, which would
            // throw InvalidOperationException on an empty sequence.
            if (model.SkuList.Count == 0)
            {
                return SuccessResult("没有规格信息", ResultCode.Error);
            }
            else
            {
                foreach (var item in model.SkuList)
                {
                    item.SpuId = model.Id;
                    item.CreateId = userId;
                    item.Id = Guid.NewGuid().ToString();
                }
                // Example: SKU prices 30, 45 and 50 give PriceMax 50 and PriceMin 30. PriceExt is
                // the smallest PriceExt among the SKUs, whichever SKU has the lowest Price.
                model.PriceMax = model.SkuList.Max(item => item.Price);
                model.PriceMin = model.SkuList.Min(item => item.Price);
                model.PriceExt = model.SkuList.Min(item => item.PriceExt);
                model.CreateTime = now;
                int affected = ProductSpuService.Insert(model);
                ProductSkuService.BatchAdd(model.SkuList);
                return SuccessResult("", affected > 0 ? ResultCode.Success : ResultCode.Error);
            }
        }

        /// <summary>
        /// The loaded row only proves that the id exists; it is then replaced wholesale by the
        /// mapped DTO, so the stored SPU takes every field from the request. SKUs are split by
        /// whether they carry an id: those without one are inserted and those with one are updated.
        /// SKUs whose ids arrive in HashExt are soft-deleted.
        /// </summary>
        public HttpResponseMessage PostProductSpuUpdate(ProductSpuDto model)
        {
            ProductSpu pp = ProductSpuService.Single(model.Id);
            if (pp == null) return SuccessResult("", ResultCode.Error);
            pp = model.ToDtoMapper<ProductSpuDto, ProductSpu>();
            pp.PriceMax = model.SkuList.Max(item => item.Price);
            pp.PriceMin = model.SkuList.Min(item => item.Price);
            pp.PriceExt = model.SkuList.Min(item => item.PriceExt);
            // HashExt carries the ids of SKUs dropped by the client. It is read into the IN list
            // before being blanked, so the ids reach the soft-delete below but are not saved on
            // the SPU row.
            string removedSkuIds = GetStrs(pp.HashExt);
            pp.HashExt = "";
            int affected = ProductSpuService.Update(pp);
            // An empty or null Id marks a SKU added during this edit; a non-empty Id marks an
            // existing row to overwrite.
            List<ProductSku> addTemp = model.SkuList.Where(item => string.IsNullOrEmpty(item.Id)).ToDtoMapperList<ProductSkuDto, ProductSku>();
            List<ProductSku> updateTemp = model.SkuList.Where(item => !string.IsNullOrEmpty(item.Id)).ToDtoMapperList<ProductSkuDto, ProductSku>();
            foreach (var item in addTemp)
            {
                // New SKUs are linked through model.Id, which is the same id the updated SPU row
                // keeps.
                item.SpuId = model.Id;
                item.CreateId = userId;
                item.Id = Guid.NewGuid().ToString();
            }
            ProductSkuService.BatchAdd(addTemp);
            ProductSkuService.Updates(updateTemp);
            if (!string.IsNullOrEmpty(removedSkuIds))
            {
                // This is a soft delete. The rows stay but get isdelete=1 and isshow=0, which
                // hides them from GetProductSpu (isdelete=0) and from GetProductSpuSku (isshow=1).
                string sqlText = " update ProductSku set isdelete=1 , isshow=0 where id in(" + removedSkuIds + ")";
                ProductSkuService.Execute(sqlText, null);
            }
            return SuccessResult("", affected > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpuPage()
        {
            // On h5 the page is ordered by the orders column; other platforms pass an empty order
            // argument to GetPageParam.
            PageViewModel<ProductSpuDto> model = GetPageParam<ProductSpuDto>(platform == "h5" ? " orders " : "", "");
            int rowCount = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            int groups = QueryString("groups").ToInt(0);
            int status = QueryString("status").ToInt(10);
            string title = QueryString("title");
            string classId = QueryString("classId");
            string classIds = QueryString("classIds");
            string classMore = QueryString("classMore");
            string classExt = QueryString("classExt");           

            // Each non-blank filter appends its own AND fragment. The parameter object on the
            // QueryPage call always supplies every value, and fragments that were not added leave
            // their values unreferenced.
            if (!string.IsNullOrWhiteSpace(classId)) model.where += "  and classId=@classId";
            if (!string.IsNullOrWhiteSpace(classIds)) model.where += "  and classIds=@classIds";
            if (!string.IsNullOrWhiteSpace(classMore)) model.where += "  and classMore=@classMore";
            if (!string.IsNullOrWhiteSpace(classExt)) model.where += "  and classExt=@classExt";
            // charindex(...) > 0 matches the title as a substring anywhere in attr, not as an
            // exact value.
            if (!string.IsNullOrWhiteSpace(title)) model.where += "  and charindex(@title,attr)>0  ";
            // The date range is added only when both stime and etime pass the ToDateTimes check.
            // Because the test uses &&, a single bound filters nothing.
            if (!stime.ToDateTimes(default(DateTime)) && !etime.ToDateTimes(default(DateTime))) model.where += " and CreateTime>=@stime and CreateTime<=@etime";
            // The page offset is pageIndex * pageSize, so pageIndex counts from 0. Example:
            // pageIndex 2 with pageSize 20 skips 40 rows and fetches rows 41 to 60.
            model.pageData = ProductSpuService.QueryPage(model.where, string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", model.pageIndex * model.pageSize, model.pageSize), model.orders, out rowCount, new { classId, classMore, classExt, classIds, stime, etime, title, userId }).ToDtoMapperList<ProductSpu, ProductSpuDto>();
            // This is ceiling division. Example: 45 rows at pageSize 20 give 45 / 20 = 2, and the
            // remainder 5 adds one page, so 3 pages; 40 rows give exactly 2.
            model.pageMax = rowCount % model.pageSize == 0 ? rowCount / model.pageSize : rowCount / model.pageSize + 1;
            model.pageTotal = rowCount;
            // The built SQL fragments are blanked so they are not echoed back in the returned
            // model.
            model.where = string.Empty;
            model.orders = string.Empty;
            return SuccessResult(model);
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpu(string id)
        {
            ProductSpu spu = ProductSpuService.Single(id);
            if (spu == null) return SuccessResult("", ResultCode.Error);
            ProductSpuDto pp = spu.ToDtoMapper<ProductSpu, ProductSpuDto>();
            string sqlText = "  and isdelete=0 and SpuId=@Id order by no ";
            pp.SkuList = ProductSkuService.Query(sqlText, new { Id = pp.Id }).ToDtoMapperList<ProductSku, ProductSkuDto>();
            if (platform == "h5")
            {
                // Counts orderitem rows for this SPU across all users; the query references only
                // @Id.
                pp.HitsTrue = Count("select count(1) from orderitem where spuid=@Id", new { Id = pp.Id, userId = userId });
                pp.IsLike = Count("select count(1) from UserLike where UserId=@userId and tagId=@Id", new { Id = pp.Id, userId = userId }) > 0;
                pp.CommentList = CommentService.Query(" and UnionId=@Id order by CreateTime desc", new { Id = pp.Id }).ToList();
                // Returns the six most recently created visible products, excluding the current
                // one.
                pp.SpuList = ProductSpuService.Query(" and id!=@Id and isshow=1 order by CreateTime desc OFFSET 0 ROWS FETCH NEXT 6 ROWS ONLY ", new { Id = pp.Id }).ToList();
            }
            if (!string.IsNullOrEmpty(pp.Ext))
            {
                // Only articles with status 110 are loaded; the SQL "order by orders" is then
                // superseded by the position of each id in Ext.
                List<Article> listArticle = ArticleService.Query(" and status=110 and id in(" + GetStrs(pp.Ext) + ") order by orders", null).ToList();
                // Example: Ext "a7,a3,a9" gives positions a7=0, a3=1 and a9=2. The inner join on
                // Id followed by OrderBy(Orders2) yields a7, a3, a9. An id with no matching
                // status-110 article is dropped, and an id listed twice yields that article twice.
                string[] iddatas = pp.Ext.Split(',');
                List<ArticleOrdersDto> TupleList = new List<ArticleOrdersDto>();
                for (int i = 0; i < iddatas.Length; i++)
                {
                    TupleList.Add(new ArticleOrdersDto() { Id2 = iddatas[i], Orders2 = i });
                }
                pp.ArticleList = listArticle.Join(TupleList, t1 => t1.Id, t2 => t2.Id2, (t1, t2) => new ArticleDto()
                {
                    Orders2 = t2.Orders2,
                    Title = t1.Title,
                    Price = t1.Price,
                    Content = t1.Content,
                    Params = t1.Params,
                    SubTitle = t1.SubTitle,
                    Id = t1.Id,
                    ExtMore = t1.ExtMore,
                    Brief = t1.Brief
                }).OrderBy(x => x.Orders2);
            }
           
            return SuccessResult(pp);
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpuSku(string id)
        {
            // This filters on isshow=1, unlike the detail view's isdelete=0. A SKU that is hidden
            // but not deleted therefore appears in GetProductSpu but not here.
            List<ProductSkuDto> list = ProductSkuService.Query("and isshow=1  and SpuId=@id order by no ", new { id = id }).ToDtoMapperList<ProductSku, ProductSkuDto>();
            return SuccessResult(list);
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpuQuery()
        {
            string sqltext = string.Empty;
            // A missing status falls back to 10 through ToInt's default argument; any value of 0
            // or below removes the status filter entirely.
            int status = QueryString("status").ToInt(10);
            string h5text = QueryString("h5text");
            string classId = QueryString("classId");
            if (status > 0) sqltext += " and status=@status";
            if (!string.IsNullOrWhiteSpace(h5text)) sqltext += "   and charindex(@h5text,ext)>0";
            if (!string.IsNullOrWhiteSpace(classId)) sqltext += "   and classId=@classId";
            // "order by" is only appended last, after all AND fragments. Non-h5 callers get
            // neither the isshow filter nor any ordering.
            if (platform == "h5") sqltext += " and isshow=1 order by orders";
            var list = ProductSpuService.Query(sqltext, new { status = status, h5text = h5text, classId = classId });
            return SuccessResult(list);
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpuQuerys()
        {
            string sqltext = string.Empty;
            string classId = QueryString("classId");
            if (!string.IsNullOrWhiteSpace(classId)) sqltext += "   and parentId=@classId";
            if (platform == "h5") sqltext += " and isshow=1 order by orders";           
            // Runs one product query per classify row, matching classIds to the category id.
            // Select is deferred, so those queries run when the result is enumerated during
            // serialization.
            var list = ClassifyService.Query(sqltext, new { classId = classId }).Select(x => new { x.Id, x.Title, x.ParentId, list = ProductSpuService.Query(" and classIds=@Id  and isshow=1 order by orders", new { Id = x.Id }) });
            return SuccessResult(list);
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpuAll()
        {
            // Passes an empty condition, so no filter is applied.
            var list = ProductSpuService.Query("", null);
            return SuccessResult(list);
        }

        [HttpPost]
        public HttpResponseMessage PostProductSpuDelete([FromBody]string id)
        {
            int affected = ProductSpuService.Delete(id);
            return SuccessResult("", affected > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostProductSpuDeleteWhere([FromBody]string id)
        {
            // The ids come from the "ids" request header and go through GetStrs into an IN clause.
            // Any affected count above zero reports success, even if fewer rows than ids were
            // deleted.
            var strId = HttpContext.Current.Request.Headers["ids"];
            int affected = ProductSpuService.DeleteWhere(" id in (" + GetStrs(strId) + ")", null);
            return SuccessResult("", affected > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostProductSpuIsShow([FromBody]string id)
        {
            // Flips IsShow, from visible to hidden or hidden to visible, and saves the whole
            // entity.
            ProductSpu model = ProductSpuService.Single(id);
            if (model == null) return SuccessResult("", ResultCode.Error);
            model.IsShow = !model.IsShow;
            int affected = ProductSpuService.Update(model);
            return SuccessResult("", affected > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostProductSpuOrders([FromBody] PostOrdersViewModel models)
        {
            // Writes the posted orders value to the row with the posted id through the service's
            // dedicated update.
            int affected = ProductSpuService.UpdateOrders(new { id = models.id, orders = models.orders });
            return SuccessResult("", affected > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpuExcel()
        {
            // The query reads "where 1=1" so that model.where, whose fragments all start with "
            // and ", can be appended as is. The row count is capped by maxTable, and the column
            // list comes from GetQueryExcelTable. The workbook is written under the application
            // root, and only its file name is returned.
            PageViewModel<ProductSpu> model = GetPageParam<ProductSpu>("", "", " desc ");
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            if (!stime.ToDateTimes(default(DateTime)) && !etime.ToDateTimes(default(DateTime))) model.where += " and CreateTime>=@stime and CreateTime<=@etime";
            string table = GetQueryExcelTable();
            string fileName = GetExcelName();
            System.Data.DataTable dt = ProductSpuService.QueryExcelTable(string.Format("select top {0} {1} from ProductSpu where 1=1 {2} {3}", maxTable, table, model.where, model.orders), new { stime, etime });
            bool ok = NPOIHelper.ExportCommon(fileName, "", dt, System.Web.Hosting.HostingEnvironment.MapPath("~/"));
            return SuccessResult(fileName, ok ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostProductSpuExcelList([FromBody]ProductSpuExcelDto model)
        {
            // The service's returned string is sent as the response payload with the default
            // result code.
            string error = ProductSpuService.ExcelData(model, userId, "");
            return SuccessResult(error);
        }

        /// <summary>
        /// Builds the Cartesian product of the value lists recursively: the last list is the base
        /// case, and each earlier value is prefixed to every combination of the lists after it.
        /// Example: [["red","blue"],["S","M"]] gives ["red|S","red|M","blue|S","blue|M"].
        /// </summary>
        private List<string> GetSpecs(List<List<string>> list, int index = 0) 
        { 
                if (list.Count == index + 1) return list[index]; 
                List<string>current = list[index]; 
                List<string> nextList = GetSpecs(list, index += 1); 
                return current.SelectMany(x => nextList.Select(y => x + "|" + y)).ToList(); 
        }

        [HttpPost]
        public HttpResponseMessage PostProductSpuSpecs([FromBody]string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return SuccessResult("", ResultCode.Error);
            }
            // The input has groups separated by '|' and values separated by ','. Trailing
            // separators are trimmed, so "red,blue,|S,M,|" becomes [["red","blue"],["S","M"]].
            // Since Split always returns at least one element, GetSpecs never receives an empty
            // outer list from here.
            str = str.TrimEnd('|');
            var list = str.Split(new char[] { '|' }).Select(x => x.TrimEnd(',').Split(',').ToList()).ToList();
            return SuccessResult(GetSpecs(list, 0));
        }

        [HttpPost]
        public HttpResponseMessage PostProductSpuCheck(List<OrderItemAddDto> list)
        {
            if (list == null || list.Count == 0)
            {
                return SuccessResult("没有商品要提交", ResultCode.Error);
            }
            foreach (var items in list)
            {
                // An empty result means no SPU row; otherwise the first element holds its isshow
                // value.
                List<bool> spuIsShow = QueryList<bool>("select isshow from Productspu where id=@SpuId", new { SpuId = items.SpuId });
                ProductSku sku = ProductSkuService.Singles(" and id=@SkuId ", new { SkuId = items.SkuId });
                if (sku == null || spuIsShow.Count == 0)
                {
                    return SuccessResult(items.Title + ",商品没有找到", ResultCode.Error);
                }
                if (!sku.IsShow || !spuIsShow[0])
                {
                    return SuccessResult(items.Title + ",商品已经下架", ResultCode.Error);
                }                
                // This only requires that at least one free row exists; it is not compared against
                // the item's Quantity.
                int resultSeat = Count("select count(1) from orderaddress where  skuid=@id  and islock=0 and Name is  null and status=0", new { id = items.SkuId });
                if (resultSeat == 0)
                {
                    return SuccessResult(items.Title + ",商品没有座位", ResultCode.Error);
                }
            }
            int unpaidCount = Count("select count(1) from orders where groups=10 and userid=@userId and status=10 ", new { userId = userId });
            if (unpaidCount > 0) return SuccessResult("您有订单未支付", ResultCode.Error);
            return SuccessResult();
        }

        [HttpPost]
        public HttpResponseMessage PostProductSpuChecks(List<OrderItemAddDto> list)
        {
            if (list == null || list.Count == 0)
            {
                return SuccessResult("没有商品要提交", ResultCode.Error);
            }
            foreach (var items in list)
            {
                List<bool> spuIsShow = QueryList<bool>("select isshow from Productspu where id=@SpuId", new { SpuId = items.SpuId });
                ProductSku sku = ProductSkuService.Singles(" and id=@SkuId ", new { SkuId = items.SkuId });
                if (sku == null || spuIsShow.Count == 0)
                {
                    return SuccessResult(items.Title + ",商品没有找到", ResultCode.Error);
                }
                if (!sku.IsShow || !spuIsShow[0])
                {
                    return SuccessResult(items.Title + ",商品已经下架", ResultCode.Error);
                }
                if (sku.Stock < items.Quantity)
                {
                    return SuccessResult(items.Title + ",商品库存只有" + sku.Stock.ToString(), ResultCode.Error);
                }
            }
            int unpaidCount = Count("select count(1) from orders where groups=30 and userid=@userId and status=10 ", new { userId = userId });
            if (unpaidCount > 0) return SuccessResult("您有订单未支付", ResultCode.Error);
            return SuccessResult();
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpuIndex()
        {
            // One ad query and one classify query feed the whole home page; the lists are then
            // partitioned in memory by Position and Status.
            var ads = AdinfoService.Query(" and isshow=1 order by orders", null);
            var classifies = ClassifyService.Query(" and isshow=1 and status>=30 and status<=40 order by orders", null);
            // Classifies are already limited to status 30 to 40; status 40 marks the featured set,
            // and the first one by orders drives list6.
            List<Classify> featuredClasses = classifies.Where(item => item.Status == 40).OrderBy(x => x.Orders).ToList();
            return SuccessResult(new
            {
                list1 = ads.Where(item => item.Position == "首页轮播").OrderBy(x => x.Orders),
                list2 = classifies.Where(item => item.Status == 30).OrderBy(x => x.Orders),
                list3 = ads.Where(item => item.Position == "首页专区").OrderBy(x => x.Orders),
                list4 = ads.Where(item => item.Position == "首页广告").OrderBy(x => x.Orders),
                list5 = featuredClasses,
                list6 = ProductSpuService.Query(" and isshow=1 and classExt=@Id order by orders ", new { Id = featuredClasses.Count() > 0 ? featuredClasses[0].Id : "" })
            });
        }

        [HttpGet]
        public HttpResponseMessage GetProductSpuClassExt(string classExt)
        {
            return SuccessResult(ProductSpuService.Query(" and isshow=1 and classExt=@Id order by orders ", new { Id = classExt }));
        }

         [HttpGet]
        public HttpResponseMessage GetProductSpuNewid()
        {
            // Ordering by newid() returns a random selection. pageSize is forced to 10 whatever
            // the request asked for, and the "a." alias in the condition refers to the query that
            // QueryPages builds. Only the rows are returned, without page counts.
            PageViewModel<ProductSpuDto> model = GetPageParam<ProductSpuDto>("newid()", "", " desc ");
            int rowCount = 0;
            model.where += "  and a.isshow=1  ";
            model.pageSize = 10;
            var list = ProductSpuService.QueryPages(model.where, string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", model.pageIndex * model.pageSize, model.pageSize), model.orders, out rowCount, new { userId = userId }).ToList();
            return SuccessResult(list);
        }

    }
}
