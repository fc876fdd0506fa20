/*
 * Serves the order endpoints for a shop and on-site service flow: creating orders from SKU lines,
 * paging, viewing and exporting orders, changing their state, and taking payment through WeChat
 * Pay or Alipay. Each order moves through integer statuses in the orders table: 10 on creation, 20
 * once a payment notification is accepted, 30/40 on assignment, 50 while extra service items await
 * payment, 60 when finished, and 100 on cancellation or refund. Many of the state-changing
 * endpoints also insert an OrderNode row, and these rows form the order's timeline. Payment
 * endpoints store a fresh payNo on the order or on a Balance row, and the anonymous notification
 * callbacks find that row by payNo, mark it paid, and write Recharge and Balance ledger rows whose
 * UnionId is the order id. Cancellation and WeChat refunds delete ledger rows by that same key and
 * release the coupon.
 */
using Newtonsoft.Json;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using Senparc.Weixin.TenPay;
using Senparc.Weixin.TenPay.V3;
using SS.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using WebApiThrottle;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// OrdersController
    /// </summary>
    public class OrdersController : BaseController
    {
        /// <summary>
        /// These are static, so one instance of each service serves every request, while Web API
        /// creates a new controller instance for each request.
        /// </summary>
        private static readonly OrdersService OrdersService = new OrdersService();
        private static readonly OrderItemService OrderItemService = new OrderItemService();
        private static readonly ProductSkuService ProductSkuService = new ProductSkuService();
        private static readonly ProductSpuService ProductSpuService = new ProductSpuService();
        private static readonly OrderAddressService OrderAddressService = new OrderAddressService();
        private static readonly ArticleService ArticleService = new ArticleService();
        private static readonly RechargeService RechargeService = new RechargeService();
        private static readonly UserInvoiceService UserInvoiceService = new UserInvoiceService();
        private static readonly BalanceService BalanceService = new BalanceService();
        private static readonly CouponService CouponService = new CouponService();
        private static readonly CommentService CommentService = new CommentService();
        private static readonly OrderNodeService OrderNodeService = new OrderNodeService();
        //创建订单
        [EnableThrottling(PerSecond = 1,PerMinute =20)]
        public HttpResponseMessage PostOrdersAppend(OrdersAddDto model)
        {
            // One timestamp is reused for the order and all its items, so they share the same
            // CreateTime.
            var now = DateTime.Now;
            // The owner is always set from the caller's userId, replacing whatever the client sent
            // in the model.
            model.UserId = userId;
            model.Id = Guid.NewGuid().ToString();
            // The order code is the first 8 bytes of a new GUID read as a signed 64-bit value and
            // made non-negative, so -123456789 becomes "123456789". Math.Abs throws
            // OverflowException for long.MinValue.
            var buffer = Guid.NewGuid().ToByteArray();
            var iSeed = BitConverter.ToInt64(buffer, 0);
            model.Code = Math.Abs(iSeed).ToString();
            model.CreateTime = now;

            // The recipient phone is the only address field required here. A null or blank value
            // rejects the order before any database read.
            if (string.IsNullOrWhiteSpace(model.RecTel))
            {
                return SuccessResult("地址信息不正确", ResultCode.Error);
            }
            // Status 10 is the status new orders receive below, and it is the status GetOrdersPay
            // requires. While the caller has any order at 10, creating another is refused.
            var count = Count("select count(1) from orders where  userid=@userId and status=10 ", new { userId });
            if (count > 0)
            {
                return SuccessResult("您有订单未支付", ResultCode.Error);
            }
            // This check runs after the unpaid-order check, so that message takes priority when
            // both apply.
            if (model.List==null||model.List.Count==0)
            {
                return SuccessResult("没有商品要提交", ResultCode.Error);
            }
            var list = new List<OrderItemDto>();
            
            // Each requested line is checked against its SKU row. The first failing line returns
            // its message with nothing written, because every insert comes after this loop.
            foreach (var item in model.List)
            {
                var singleSku = ProductSkuService.Singles(" and id=@SkuId ", new { item.SkuId });
                if (singleSku == null)
                {
                    return SuccessResult(item.Title + ",商品没有找到", ResultCode.Error);
                }
                if (!singleSku.IsShow)
                {
                    return SuccessResult(item.Title + ",商品已经下架", ResultCode.Error);
                }
                // Stock is only compared here; this method never changes it.
                if (singleSku.Stock < item.Quantity)
                {
                    return SuccessResult(item.Title + ",商品库存只有"+singleSku.Stock, ResultCode.Error);
                }
                OrderItemDto itemDto = new OrderItemDto();
                itemDto.OrderId = model.Id;
                // The client's image and title are used when present, and the SKU's values fill in
                // only when they are null or empty. Price, option text and ids always come from
                // the SKU row, so the stored price is the SKU's price, not the request's.
                itemDto.Imgurl = string.IsNullOrEmpty(item.Imgurl) ? singleSku.Imgurls : item.Imgurl;
                itemDto.Title = string.IsNullOrEmpty(item.Title) ? singleSku.Titles : item.Title;
                itemDto.CreateTime = now;
                itemDto.Quantity = item.Quantity;
                itemDto.Price = singleSku.Price;
                itemDto.Ext = singleSku.Param;
                itemDto.SkuId = singleSku.Id;
                itemDto.SpuId = singleSku.SpuId;

                list.Add(itemDto);
                // This is overwritten on every pass, so the order title ends up as the last line's
                // title.
                model.Title = itemDto.Title;
            }

            // Counts is the total number of units; lines of 2 and 3 give 5.
            model.Counts = list.Sum(item => item.Quantity);
            model.Status = 10;

            // Item images are joined with commas in line order. An empty image still contributes
            // an empty segment.
            model.ImgurlArray = string.Join(",", list.Select(item => item.Imgurl).ToArray());

            // CostPrice is the total before any deduction; 2 × 30 + 1 × 15 gives 75.
            model.CostPrice = list.Sum(item => item.Quantity * item.Price);
            // The coupon must exist and still be unused by this caller in UserCoupon. An error is
            // returned only when a CouponId was sent and nothing matched; without a CouponId the
            // order goes on without a coupon.
            var single = CouponService.Singles(" and id=@CouponId and id in(select CouponId from UserCoupon where UserId=@userId and isnull(IsUse,0)=0)", new { model.CouponId, userId });
            if (!string.IsNullOrEmpty(model.CouponId) && single == null)
            {
                return SuccessResult("优惠券不可用", ResultCode.Error);
            }
            // Without a coupon, the title becomes empty and the value 0.
            model.CouponTitle = single?.Title ?? "";
            model.CouponCost = single?.CouponVal ?? 0;
            // The points balance is the sum of the caller's Recharge prices; deductions are stored
            // as negative rows, as below. With no rows the balance is 0.
            var points = QueryList<decimal?>(" select sum(Price) from Recharge where CreateId=@userId", new { userId }).FirstOrDefault() ?? 0;
            // ScoreCost must not exceed Score, and Score must not exceed the balance. With a
            // balance of 100, Score 80 with ScoreCost 8 passes, while Score 120 is rejected.
            if (model.ScoreCost > model.Score || model.Score > points)
            {
                return SuccessResult("积分不足", ResultCode.Error);
            }
            // The deduction moves into Discount and ScoreCost resets to 0. Later, PostOrdersItem
            // stores a second charge in ScoreCost, and PostOrdersNodeEnd finishes the order
            // directly only while ScoreCost is 0.
            model.Discount = model.ScoreCost;
            model.ScoreCost = 0;
            // The payable total is clamped at zero: 75 - 10 coupon - 8 discount gives 57, and 75 -
            // 80 - 0 gives 0 rather than -5.
            model.TolCost = Math.Max(0, model.CostPrice - model.CouponCost - model.Discount);

            // The resolved item lines are also kept on the order as JSON.
            model.Ext=JsonConvert.SerializeObject(list);

            // The timeline starts with a created-order node carrying status 10.
            OrderNodeService.Insert(new OrderNode()
            {
                Id = Guid.NewGuid().ToString(),
                CreateId = userId,
                OrderId = model.Id,
                CreateTime = DateTime.Now,
                Status = model.Status,
                Title = "订单已生成",
                SubTitle = "您的订单已提交，请尽快付款!"
            });
            // Only this insert decides the reported result; the item, coupon and points writes
            // that follow do not affect it.
            int opResult = OrdersService.Insert(model);
            OrderItemService.BatchAdd(list);
            // The coupon is marked used for this caller. PostOrdersStatus on cancel and
            // PostOrdersRefundResult for WeChat set IsUse back to 0.
            if (!string.IsNullOrEmpty(model.CouponId)) UserCouponService.Execute("update UserCoupon set IsUse=1,useDate=getdate() where UserId=@userId and CouponId=@CouponId", new { userId, model.CouponId });
            // A points debit is written only when a deduction applied. It subtracts Score, not
            // ScoreCost, and its UnionId is the order id, so cancellation can delete it.
            if (model.Discount > 0)
            {
                RechargeDto recharge = new RechargeDto();
                recharge.CreateId = userId;
                recharge.Id = Guid.NewGuid().ToString();
                recharge.Price = 0 - model.Score;
                recharge.Title = "积分抵扣";
                recharge.CreateTime = DateTime.Now;
                recharge.UnionId = model.Id;
                RechargeService.Insert(recharge);

            }
            // The new order id is returned; the client passes it to GetOrdersPay.
            return SuccessResult(model.Id, opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        //更新订单
        public HttpResponseMessage PostOrdersUpdate(OrdersDto model)
        {
            // The loaded row serves only as an existence check. It is then replaced by a mapping
            // of the request, so every mapped column is written from the client's values.
            var single = OrdersService.Single(model.Id);
            if (single == null)
            {
                return SuccessResult("", ResultCode.Error);

            }

            single = model.ToDtoMapper<OrdersDto, Orders>();
            var opResult = OrdersService.Update(single);
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpGet]
        //分页获取订单
        public HttpResponseMessage GetOrdersPage()
        {
            // page.where starts from GetPageParam and each filter below appends a condition. The
            // conditions use @names bound from the anonymous object passed to QueryPage.
            PageViewModel<OrdersDto> page = this.GetPageParam<OrdersDto>();
            int count = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            string unionId = QueryString("unionId");
            var types = QueryString("types").ToInt();
            int invoice = QueryString("invoice").ToInt();
            // invoice=1 keeps only orders with an invoice attached, which PostOrdersInvoice sets.
            if (invoice == 1) page.where += "  and invoiceId is  not null";
            string code = QueryString("code");
            if (!string.IsNullOrWhiteSpace(code))
                page.where += "  and charindex(@code,code)>0";
            var codeExt = QueryString("codeExt");
            if (!string.IsNullOrWhiteSpace(codeExt))
                page.where += "  and charindex(@codeExt,codeExt)>0";
            if (!string.IsNullOrWhiteSpace(unionId))
                page.where += "  and charindex(@unionId,unionId)>0";
            int status = QueryString("status").ToInt();
            var my = QueryString("my").ToInt();
            // Status 1–69 or 100 filters on exact status. Status 70 is not a stored status; it
            // selects orders that have a status-10 Comment whose ParentId is the order. Status 0
            // or any other value adds no status filter.
            if (((status > 0 && status < 70) || status == 100)) page.where += " and  status=@status";
            if (status == 70)
                page.where += " and  id in(select ParentId from Comment where status=10 )";
            if (types > 0) page.where += " and  types=@types";
            string recName = QueryString("recName");
            if (!string.IsNullOrWhiteSpace(recName))
                page.where += "  and charindex(@recName,recName)>0";

            // On h5, my≠0 limits results to orders the caller placed. my=0 instead shows orders
            // where the caller is the Extflag set by PostOrdersExtflag or the UnionId set by
            // PostOrdersUnionId.
            if (platform == "h5" && my != 0) page.where += "  and userId=@userId ";

            if (platform == "h5" && my == 0) page.where += "  and (Extflag=@userId or unionId=@userId)";

            string recTel = QueryString("recTel");
            if (!string.IsNullOrWhiteSpace(recTel))
                page.where += "  and charindex(@recTel,recTel)>0";
            // The range is added only when ToDateTimes is false for both strings, and then both
            // bounds apply inclusively. A single bound is never used on its own.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                page.where += " and CreateTime>=@stime and CreateTime<=@etime";
            // Paging is offset-based with a zero-based pageIndex: pageIndex 2 with pageSize 10
            // skips 20 rows and takes 10. count receives the total number of matching rows.
            page.pageData = OrdersService.QueryPage(page.where, string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", page.pageIndex * page.pageSize, page.pageSize), page.orders, out count, new { codeExt, types, stime, etime, code, status, recName, recTel, userId, unionId }).ToDtoMapperList<Orders, OrdersDto>();
            // This is ceiling division: 25 rows at 10 per page give 3 pages, and 20 rows give 2. A
            // pageSize of 0 throws DivideByZeroException.
            page.pageMax = count % page.pageSize == 0 ? count / page.pageSize : count / page.pageSize + 1;
            page.pageTotal = count;
            // The SQL fragments are cleared so the response does not carry them.
            page.where = string.Empty;
            page.orders = string.Empty;
            // h5 clients get dates formatted as yyyy-MM-dd; other clients get the default format.
            if (platform == "h5") return SuccessResult(page, ResultCode.Success, "yyyy-MM-dd");
            return SuccessResult(page, ResultCode.Success);
        }
        [HttpGet]
        //获取订单
        public HttpResponseMessage GetOrders(string id)
        {

            // The order is loaded with its items; the steps after this only enrich the DTO.
            var model = OrdersService.Single(id).ToDtoMapper<Orders, OrdersDto>();
            model.ItemList = OrderItemService.Query(" and orderid=@Id", new { model.Id }).ToDtoMapperList<OrderItem, OrderItemDto>();
            if (platform == "h5")
            {
                // Only the first item that has a SpuId is used to find linked articles.
                var spu = model.ItemList.FirstOrDefault(x => !string.IsNullOrEmpty(x.SpuId));
                if (spu != null)
                {
                    var single = ProductSpuService.Single(spu.SpuId);
                    if (!string.IsNullOrWhiteSpace(single?.Ext))
                    {
                        // The SPU's Ext holds a comma-separated list of article ids, and only
                        // articles with status 110 are loaded.
                        var articles = ArticleService.Query(" and status=110 and id in(" + GetStrs(single.Ext) + ") order by orders").ToList();

                        // Each article's position in Ext sets its display order. The join pairs
                        // each article with its index and sorts by it, so Ext "b,a" puts article b
                        // first. Ids with no loaded article drop out.
                        string[] all = single.Ext.Split(',');
                        List<ArticleOrdersDto> list = new List<ArticleOrdersDto>();
                        for (int i = 0; i < all.Length; i++)
                        {
                            list.Add(new ArticleOrdersDto() { Id2 = all[i], Orders2 = i });
                        }
                        model.ArticleList = articles
                           .Join(list,
                           t1 => t1.Id,
                           t2 => t2.Id2,
                           (t1, t2) => new ArticleDto() { Orders2 = t2.Orders2, Title = t1.Title, Price = t1.Price, Content = t1.Content, Params = t1.Params, SubTitle = t1.SubTitle, Id = t1.Id, ExtMore = t1.ExtMore, Brief = t1.Brief })
                           .OrderBy(x => x.Orders2);
                    }
                }
                // On h5, this loads the order's comment whose tags column is null.
                model.Comment = CommentService.Singles(" and ParentId=@Id and tags is null", new { model.Id });
            }
            // Timeline nodes are loaded oldest first on every platform.
            model.NodeList = OrderNodeService.Query(" and orderid=@Id order by createTime", new { model.Id }).ToList();
            // Both branches require Extflag to be set. If the caller owns the order, the contact
            // shown is the Extflag user; otherwise it is the owner. Missing user fields become
            // empty strings.
            if(platform=="h5"&& !string.IsNullOrEmpty(model.ExtFlag)&& model.UserId == userId)
            {
               var user= UsersService.Single(model.ExtFlag);
                model.AvatarUrl = user?.AvatarUrl ?? "";
                model.NickName = user?.NickName ?? "";
                model.Mobile = user?.Tel ?? "";
            }
            if (platform == "h5" && !string.IsNullOrEmpty(model.ExtFlag) && model.UserId != userId)
            {
                var user = UsersService.Single(model.UserId);
                model.AvatarUrl = user?.AvatarUrl ?? "";
                model.NickName = user?.NickName ?? "";
                model.Mobile = user?.Tel ?? "";
            }
            return SuccessResult(model, ResultCode.Success);
        }
        [HttpGet]
        public HttpResponseMessage GetOrdersQuery()
        {
            // This returns every order with no filter, the same result as GetOrdersAll.
            var model = OrdersService.Query("");
            return SuccessResult(model, ResultCode.Success);
        }
        [HttpGet]
        //获取全部Orders
        public HttpResponseMessage GetOrdersAll()
        {
            var model = OrdersService.Query("");
            return SuccessResult(model, ResultCode.Success);
        }
        [HttpPost]
        //删除订单
        public HttpResponseMessage PostOrdersDelete([FromBody]string id)
        {
            // The result is Error when no row was deleted, for example for an unknown id.
            var opResult = OrdersService.Delete(id);
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        //批量删除订单
        public HttpResponseMessage PostOrdersDeleteWhere([FromBody]string id)
        {
            // The body id is ignored. The ids come from the "ids" request header and are passed
            // through GetStrs into the IN list.
            var headerIds = HttpContext.Current.Request.Headers["ids"];
            var opResult = OrdersService.DeleteWhere(" id in (" + GetStrs(headerIds) + ")");
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        //订单显示与不显示
        public HttpResponseMessage PostOrdersIsShow([FromBody]string id)
        {
            // An unknown id returns Error without calling UpdateIsShow.
            var single = OrdersService.Single(id);
            if (single == null)
            {
                return SuccessResult("", ResultCode.Error);

            }

            var opResult = OrdersService.UpdateIsShow(id);
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        //订单排序
        public HttpResponseMessage PostOrdersOrders([FromBody]PostOrdersViewModel models)
        {
            // This sets the sort value for a single order.
            var opResult = OrdersService.UpdateOrders(new
            {
                id = models.id,
                orders = models.orders,
            });
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        //填写快递号
        public HttpResponseMessage PostOrdersCodeext([FromBody]OrdersDto models)
        {
            // This stores the courier number. GetOrdersNews counts finished, invoiced orders whose
            // codeext is still null.
            var opResult = OrdersService.Execute(" update orders set codeext=@CodeExt where id=@Id", new { models.Id, models.CodeExt });
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);

        }
        [HttpGet]
        //Excel
        public HttpResponseMessage GetOrdersExcel()
        {
            // The filters resemble GetOrdersPage's, but status is a substring match here and the
            // row count is capped at maxTable.
            var model = this.GetPageParam<Orders>();

            var stime = QueryString("stime");
            var etime = QueryString("etime");
            //单号
            string code = QueryString("code"); if (!string.IsNullOrWhiteSpace(code)) model.where += "  and charindex(@code,code)>0";
            //状态
            string status = QueryString("status"); if (!string.IsNullOrWhiteSpace(status)) model.where += "  and charindex(@status,status)>0";
            //姓名
            string recName = QueryString("recName"); if (!string.IsNullOrWhiteSpace(recName)) model.where += "  and charindex(@recName,recName)>0";
            //电话
            string recTel = QueryString("recTel"); if (!string.IsNullOrWhiteSpace(recTel)) model.where += "  and charindex(@recTel,recTel)>0";
            //createName
            string createName = QueryString("createName"); if (!string.IsNullOrWhiteSpace(createName)) model.where += "  and charindex(@createName,createName)>0";
            //日期
            if (!stime.ToDateTimes() && !etime.ToDateTimes()) model.where += " and CreateTime>=@stime and CreateTime<=@etime";
            // The column list and file name come from base-controller helpers, and the SELECT is
            // built from them plus the appended where and orders.
            var select = GetQueryExcelTable();
            var excelName = GetExcelName();
            var source = OrdersService.QueryExcelTable($"select top {maxTable} {select} from Orders where 1=1 {model.where} {model.orders}", new { stime, etime, code, status, recName, recTel, createName });
            //调用导出excel的方法
            var phypath = System.Web.Hosting.HostingEnvironment.MapPath("~/");

            // The workbook is written under the site root. The response carries the file name and
            // whether the write succeeded.
            var b = NPOIHelper.ExportCommon(excelName, "", source, phypath);
            return SuccessResult(excelName, b ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }
        [HttpPost]
        //Excel
        public HttpResponseMessage PostOrdersExcelList([FromBody]OrdersExcelDto model)
        {
            //调用导出excel的方法
            var msg = OrdersService.ExcelData(model, userId, "");
            return SuccessResult(msg, ResultCode.Success);
        }
        [HttpPost]
        //导出图片
        public HttpResponseMessage PostOrdersExcel([FromBody]string id)
        {
            // There is one sheet row per order item. Blank columns are placeholders, and the final
            // total is quantity times price.
            var source = OrdersService.QueryExcelTable("select '' '编号','' '位置',Imgurl '图片','' '型号',title '名称',ext '规格组合',Quantity '数量',Price '单价','' '小计','' '折扣',Quantity*Price '总计','' '备注' from orderitem where orderId=@Id", new { id });
            // This yields up to five header values: recipient name, the two address parts joined,
            // phone, creation time in style 20, and code. An unknown id yields no lines.
            var headerLines = QueryList<string>(" select * from( \r\n  select recName from orders where id=@id\r\n  union all\r\n  select recAddress+recAddressx from orders where id=@id\r\n   union all\r\n  select recTel from orders where id=@id\r\n   union all\r\n  select CONVERT(varchar(100),CreateTime, 20)  from orders where id=@id\r\nunion all\r\n  select code  from orders where id=@id\r\n) a", new { id });
            var phypath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
            // The last header value is used as the file name. With no lines, a random GUID in "n"
            // format is used instead.
            string name = GetExcelName(headerLines.Count > 0 ? headerLines[headerLines.Count - 1] : Guid.NewGuid().ToString("n"));
            //调用导出excel的方法
            var withImages = true;
            // The header lines and item images go to ExportImg, and its boolean result becomes the
            // result code.
            var b = NPOIHelper.ExportImg(name, "", source, phypath, headerLines, withImages);
            return SuccessResult(name, b ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }
        [HttpPost]
        //订单管理中更新状态
        public HttpResponseMessage PostOrdersStatus(OrdersStatusDto model)
        {
            // A null model passes a null id to the lookup. An order already at 100 accepts no
            // further status change.
            var orderInfo = OrdersService.Single(model?.Id);
            if (orderInfo == null || orderInfo.Status == 100)
            {
                return SuccessResult("订单状态发生改变", ResultCode.Error);
            }
            string canceltime = string.Empty;
            // Cancelling with status 100 also stamps CancelTime.
            if (model.Status == 100)
                canceltime = ",CancelTime=getdate()";
            // The model is bound directly, so the Status and Id parameters come from the request.
            var opResult = OrdersService.Execute(" update orders set status=@Status " + canceltime + " where id=@Id", model);
            // On cancel, each item's quantity returns to its SKU stock, so 2 units back on an SKU
            // holding 5 leaves 7. The order's Recharge and Balance rows are then deleted and the
            // owner's coupon is released.
            if (model.Status == 100)
                OrdersService.Execute("update a set Stock=Stock+Quantity  from ProductSku a inner join OrderItem b on a.ID = b.SkuID  where orderId =@Id", new { model.Id });
            if (model.Status == 100)
                OrdersService.Execute("delete from Recharge where unionid=@Id;delete from Balance where unionid=@Id;update UserCoupon set IsUse=0 where CouponId=@CouponId and userId=@UserId", new { orderInfo.Id, orderInfo.CouponId, orderInfo.UserId });
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpGet]
        public HttpResponseMessage GetOrdersPay(string id)
        {
            // When QueryString yields null the way is wechat; any value other than "wechat" takes
            // the Alipay branch.
            var way = QueryString("way") ?? "wechat";
            var single = OrdersService.Single(id);
            // Only orders still at status 10 can be paid. Once a notification sets 20, this check
            // rejects further calls.
            if (single == null || single.Status != 10)
            {
                return SuccessResult("当前订单状态发生改变", ResultCode.Error);
            }
            // A new payNo is generated on every call, the same way as the order code. A repeated
            // call replaces the stored payNo, and the callbacks match orders only by the stored
            // value.
            var buffer = Guid.NewGuid().ToByteArray();
            var iSeed = BitConverter.ToInt64(buffer, 0);
            string paycode = Math.Abs(iSeed).ToString();
            var dict = new Dictionary<string, string>();
            dict["payNo"] = paycode;
            // The price is TolCost; Callback later compares total_fee against it in cents.
            dict["price"] = single.TolCost.ToString();
            dict["id"] = single.Id;
            dict["status"] = "10";
            if (way == "wechat")
                dict = PayWeChat(dict, "/api/Orders/Callback", TenPayV3Type.JSAPI);
            else
                dict = PayAlipay(dict, "/api/Orders/PostOrdersAlipay");
            // The payNo is stored after the payment request is prepared, and the callbacks look
            // the order up by it. top (1) limits the update to one row.
            int opResult = OrdersService.Execute(" update top (1) orders set payNo=@payNo where Id=@id", new { id, payNo = paycode });
            return SuccessResult(dict, opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpGet]
        public HttpResponseMessage GetOrdersPayitem(string id)
        {
            var way = QueryString("way") ?? "wechat";
            var single = OrdersService.Single(id);
            // Extra service items can be paid only at status 50, which PostOrdersItem sets.
            if (single == null || single.Status != 50)
            {
                return SuccessResult("当前订单状态发生改变", ResultCode.Error);
            }
            var orderitem = OrderItemService.Query(" and orderId=@Id", new { single.Id });
            // Earlier service Balance rows for this order are removed first, so repeated calls
            // leave one pending row carrying the newest payNo.
            BalanceService.DeleteWhere(" unionid=@Id and title='订单服务' ", new { single.Id });
            var buffer = Guid.NewGuid().ToByteArray();
            var iSeed = BitConverter.ToInt64(buffer, 0);
            string paycode = Math.Abs(iSeed).ToString();
            var dict = new Dictionary<string, string>();
            Log4NetHelper.WriteDebug(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, single.ScoreCost .ToString()+orderitem.Sum(x=>x.Price*x.Quantity).ToString());
            dict["payNo"] = paycode;
            // The amount is ScoreCost when it is positive, otherwise the item total; ScoreCost 0
            // with items 2 × 50 gives 100.
            dict["price"] = single.ScoreCost > 0 ? single.ScoreCost.ToString() : orderitem.Sum(x => x.Price * x.Quantity).ToString();
            dict["id"] = single.Id;
            dict["status"] = "50";
            // The pending Balance row credits the Extflag user with 80% of the amount, rounded
            // down: 100 gives 80, and 99 gives 79.2 floored to 79.
            Balance balance = new Balance();
            balance.PayNo = paycode;
            balance.CreateId = single.UnionId;
            balance.UserId = single.ExtFlag;
            balance.Id = Guid.NewGuid().ToString();
            balance.Price = Math.Floor((single.ScoreCost > 0 ? single.ScoreCost : orderitem.Sum(x => x.Price * x.Quantity))* decimal.Parse("0.8"));
            balance.Title = "订单服务";
            balance.CreateTime = DateTime.Now;
            balance.UnionId = single.Id;

            // No Status is set on this row, so Callbackitem's isnull(status,0)<>20 matches it.
            int opResult = BalanceService.Insert(balance);

            // Only WeChat is prepared here; for any other way, dict is returned without payment
            // fields.
            if (way == "wechat")
                dict = PayWeChat(dict, "/api/Orders/Callbackitem", TenPayV3Type.JSAPI);
            return SuccessResult(dict, opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpGet]
        public HttpResponseMessage GetOrdersStatus(string id)
        {
            // The status is returned as text, or as an empty string for an unknown id.
            var list = QueryList<string>(" select status FROM orders where id=@id", new { id });
            var status = "";
            if (list.Count() > 0) status = list[0];

            return SuccessResult(status, ResultCode.Success);
        }

        [HttpPost]
        public HttpResponseMessage PostOrdersWay(OrdersAddDto model)
        {
            if (model == null) return SuccessResult("请求参数有误", ResultCode.Error);
            // This stores the courier name and code from the request.
            int opResult = OrdersService.Execute("update orders set wayName=@WayName,wayCode=@WayCode where id=@Id", model);
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostOrdersUnionId(OrdersAddDto model)
        {
            if (model == null) return SuccessResult("请求参数有误", ResultCode.Error);
            // This sets UnionId and status 30. The callbacks and PostOrdersRecTimee later use
            // UnionId as the Balance CreateId.
            int opResult = OrdersService.Execute("update orders set status=30,UnionId=@UnionId where id=@Id", model);
            OrderNodeService.Insert(new OrderNode()
            {
                Id = Guid.NewGuid().ToString(),
                CreateId = userId,
                OrderId = model.Id,
                CreateTime = DateTime.Now,
                Status = 30,
                Title = "平台已经分配",
                SubTitle = "商家正在安排师傅处理服务，请您耐心等待"
            });
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostOrdersRecTimee(OrdersAddDto model)
        {
            // RecZip receives the time the appointment was confirmed. Once it is set the
            // appointment cannot be set again, and RecExt must already hold a value.
            var orderInfo = OrdersService.Single(model?.Id);
            if (model == null || orderInfo == null) return SuccessResult("请求参数有误", ResultCode.Error);
            if (!string.IsNullOrEmpty(orderInfo.RecZip)) return SuccessResult("订单状态发生改变", ResultCode.Error);
            if (string.IsNullOrEmpty(orderInfo.RecExt)) return SuccessResult("请选择预约时间", ResultCode.Error);
            model.RecZip = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The stored recExt is kept, and the request's RecExt is appended after a space.
            int opResult = OrdersService.Execute("update orders set reczip=@RecZip, recTimee=@RecTimee,recExt=recExt+' '+@recExt where id=@Id", model);
            // The node text takes the first 10 characters of RecTimee.ToString(), whose form
            // depends on the value's type and culture.
            OrderNodeService.Insert(new OrderNode()
            {
                Id = Guid.NewGuid().ToString(),
                CreateId = userId,
                OrderId = model.Id,
                CreateTime = DateTime.Now,
                Status = 40,
                Title = "预约时间",
                SubTitle = "上门服务时间:" + model.RecTimee.ToString().Substring(0, 10) + " " + model.RecExt
            });
            // This points the order's Balance rows at the current Extflag and UnionId, using the
            // order as loaded; the update above does not change those columns.
            BalanceService.Execute("update Balance set userId=@ExtFlag,CreateId=@UnionId where unionid=@Id", orderInfo);
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostOrdersNodeStart(OrderNodeDto model)
        {
            var orderInfo = OrdersService.Single(model?.OrderId);
            if (model == null || orderInfo == null)
            {
                return SuccessResult("请求参数有误", ResultCode.Error);
            }
            // When ExtMore already holds the start marker, a second check-in is refused. SubTitle
            // carries the location text and is required.
            if (orderInfo.ExtMore == "开始打卡") return SuccessResult("订单状态发生改变", ResultCode.Error);
            if (string.IsNullOrEmpty(model.SubTitle)) return SuccessResult("请授权位置信息", ResultCode.Error);
            // The marker is set only when status is 40. The node is inserted either way, and that
            // insert alone decides the result.
            OrdersService.Execute("update orders set ExtMore='开始打卡' where id=@orderId and status=40", new { model.OrderId });
            var opResult = OrderNodeService.Insert(new OrderNode()
            {
                Id = Guid.NewGuid().ToString(),
                CreateId = userId,
                CreateTime = DateTime.Now,
                Status = 42,
                OrderId = model.OrderId,
                SubTitle = model.SubTitle,
                Title = "开始打卡"
            });
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostOrdersNodeEnd(OrderNodeDto model)
        {
            var orderInfo = OrdersService.Single(model?.OrderId);
            if (model == null || orderInfo == null)
            {
                return SuccessResult("请求参数有误", ResultCode.Error);
            }
            var opResult = OrderNodeService.Insert(new OrderNode()
            {
                Id = Guid.NewGuid().ToString(),
                CreateId = userId,
                CreateTime = DateTime.Now,
                OrderId = model.OrderId,
                SubTitle = model.SubTitle,
                Status = 44,
                Title = "结束打卡"
            });
            // With no pending extra charge (ScoreCost 0), the order finishes at 60 with FinishTime
            // set to now. A FinishTime already set by Callbackitem also moves it to 60; otherwise
            // the status stays as it is.
            if (orderInfo.ScoreCost == 0)
            {
                OrdersService.Execute("update orders set FinishTime=getdate(),status=60 where id=@OrderId", new { model.OrderId });
               
            }
            //如果已经支付订单，直接完成
            if (orderInfo.FinishTime != null)
            {
                OrdersService.Execute("update orders set status=60 where id=@OrderId", new { model.OrderId });
            }
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostOrdersItem(OrdersAddDto model)
        {
            if (model == null) return SuccessResult("请求参数有误", ResultCode.Error);
            var list = new List<OrderItemDto>();
            if (model.List != null)
            {
                foreach (var item in model.List)
                {
                    // Extra items are looked up as articles by SpuId, not as SKUs; a missing
                    // article gives an empty title and price 0. SpuId is not copied onto the new
                    // item, which is why the delete below matches rows whose spuid is null.
                    var spu = ArticleService.Single(item.SpuId);
                    OrderItemDto itemDto = new OrderItemDto();
                    itemDto.OrderId = model.Id;
                    itemDto.Imgurl = "";
                    itemDto.Title = spu?.Title??"";
                    itemDto.CreateTime = DateTime.Now;
                    itemDto.Quantity = item.Quantity;
                    itemDto.Price = spu?.Price?? 0;
                    itemDto.Ext = "";
                    list.Add(itemDto);
                    model.Title = itemDto.Title;
                }
            }
            // By default FinishTime is cleared, so a pending charge is not treated as paid by
            // PostOrdersNodeEnd.
            var finish = ", FinishTime=null ";
            if (list.Count() > 0)
            {
                // The previous extra items and status 50/60 nodes are removed before the new items
                // are added, so repeated calls replace the list instead of adding to it.
                OrderItemService.Execute(@"delete  from OrderItem where orderId=@Id and spuid is  null;
											delete  from OrderNode where orderId=@Id and Status=50;
											delete  from  OrderNode where orderId=@Id and Status=60;
											 
											", new { model.Id });
                OrderItemService.BatchAdd(list);
            }
            // The condition reads as (items exist and their prices sum above 0) or ScoreCost > 0,
            // which leads to status 50; anything else leads to 60. Prices are summed without
            // quantities, so one item at price 0 with quantity 3 and ScoreCost 0 finishes the
            // order.
            if (list.Count() > 0 && list.Sum(x => x.Price) > 0 || model.ScoreCost>0)
            {
                model.Status = 50;
                OrderNodeService.Insert(new OrderNode()
                {
                    Id = Guid.NewGuid().ToString(),
                    CreateId = userId,
                    CreateTime = DateTime.Now,
                    Status = model.Status,
                    Title = "服务项目",
                    OrderId = model.Id,
                    Imgurls = model.ExtMore,
                    Content = JsonConvert.SerializeObject(list)
                });
            }
            else
            {
                model.Status = 60;
                finish = " , FinishTime=getdate() ";
                OrderNodeService.Insert(new OrderNode()
                {
                    Id = Guid.NewGuid().ToString(),
                    CreateId = userId,
                    CreateTime = DateTime.Now,
                    Status = model.Status,
                    Title = "服务完成",
                    OrderId = model.Id,
                    SubTitle = "本次服务订单已完成，您可对本次服务进行评价",
                });
            }
            // Platform receives the current time as text.
            model.Platform = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // ScoreCost and ExtMore come straight from the request; ExtMore was also stored above
            // as the node's image list.
            int opResult = OrdersService.Execute("update orders set Platform=@Platform, ScoreCost=@ScoreCost,ExtMore=@ExtMore, status=@Status"+finish+" where id=@Id", model);
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostOrdersExtflag(OrdersAddDto model)
        {
            if (model == null) return SuccessResult("请求参数有误", ResultCode.Error);
            // This sets the Extflag user, moves the order to status 40 and stamps WayTime. Extflag
            // is the user GetOrdersPage (my=0) and GetOrders use, and it becomes the Balance
            // UserId.
            int opResult = OrdersService.Execute("update orders set status=40,Extflag=@Extflag,WayTime=getdate() where id=@Id", model);
            OrderNodeService.Insert(new OrderNode()
            {
                Id = Guid.NewGuid().ToString(),
                CreateId = userId,
                OrderId = model.Id,
                CreateTime = DateTime.Now,
                Status = 30,
                Title = "工程师已接单",
                SubTitle = "正在预约上门服务时间，请您注意来电提醒"
            }); 
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostOrdersInvoice(OrdersAddDto model)
        {
            if (model == null) return SuccessResult("请求参数有误", ResultCode.Error);
            // A JSON snapshot of the invoice record is stored on the order, so later edits to that
            // record do not change it.
            var single = UserInvoiceService.Single(model.InvoiceId);
            if (single == null) return SuccessResult("没有发票信息", ResultCode.Error);
            var json = JsonConvert.SerializeObject(single);
            int opResult = OrdersService.Execute("update orders set InvoiceId=@InvoiceId,Invoice=@str where id=@Id", new { model.Id, str = json, InvoiceId = single.Id });
            return SuccessResult("", opResult > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        [AllowAnonymous]
        public async Task<HttpResponseMessage> Callback()
        {
            // The WeChat Pay notification is read from the current request and checked with the
            // appSettings key. Only a SUCCESS result with a valid signature is processed.
            ResponseHandler resHandler = new ResponseHandler(null);
            resHandler.SetKey(StringExtension.ValueOfAppSetting("TenPayV3_Key"));
            string result_code = resHandler.GetParameter("result_code");
            string transaction_id = resHandler.GetParameter("transaction_id");
            string out_trade_no = resHandler.GetParameter("out_trade_no");
            Log4NetHelper.WriteDebug(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, out_trade_no);
            if (result_code == "SUCCESS" && resHandler.IsTenpaySign())
            {
                // Only an order still at status 10 with this payNo matches, so a repeated
                // notification after the update finds nothing and gets an empty reply.
                var orderInfo = OrdersService.Singles(" and payno=@out_trade_no and status=10", new { out_trade_no });
                Log4NetHelper.WriteDebug(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,JsonConvert.SerializeObject(orderInfo));
                    

                // total_fee is in cents: TolCost 57.30 must arrive as "5730". A mismatch skips
                // every write.
                if (orderInfo != null && resHandler.GetParameter("total_fee") == ((int)Math.Round(orderInfo.TolCost * 100)).ToString())
                {
                    orderInfo.PayCode = transaction_id;
                    orderInfo.PayTime = DateTime.Now;
                    orderInfo.PayName = "微信支付";
                    orderInfo.Status = 20;
                    OrdersService.Update(orderInfo);
                    // The owner is credited points equal to the paid amount, and the introducer,
                    // if any, gets twice that: 57.30 paid gives 57.30 and 114.60. The same DTO is
                    // reused for the second row with a new Id.
                    RechargeDto recharge = new RechargeDto();
                    recharge.CreateId = orderInfo.UserId;
                    recharge.Id = Guid.NewGuid().ToString();
                    recharge.Price = orderInfo.TolCost;
                    recharge.Title = "用户订单";
                    recharge.CreateTime = DateTime.Now;
                    recharge.UnionId = orderInfo.Id;
                    RechargeService.Insert(recharge);
                    var users = UsersService.Single(orderInfo.UserId);
                    if (!string.IsNullOrEmpty(users?.Introducer))
                    {
                        recharge.CreateId = users.Introducer;
                        recharge.Id = Guid.NewGuid().ToString();
                        recharge.Price = orderInfo.TolCost*2;
                        recharge.Title = "邀请用户下单";
                        recharge.CreateTime = DateTime.Now;
                        recharge.UnionId = orderInfo.Id;
                        recharge.Ext = orderInfo.UserId;
                        RechargeService.Insert(recharge);
                    }

                    // The Extflag user's Balance is 80% of the pre-discount amount, floored:
                    // TolCost 57 + Discount 8 + CouponCost 10 = 75 gives 60.
                    Balance balance = new Balance();
                    balance.CreateId = orderInfo.UnionId;
                    balance.UserId = orderInfo.ExtFlag;
                    balance.Id = Guid.NewGuid().ToString();
                    balance.Price = Math.Floor((orderInfo.TolCost + orderInfo.Discount + orderInfo.CouponCost) * decimal.Parse("0.8"));
                    balance.Title = "用户订单";
                    balance.Status = 20;
                    balance.PayCode = orderInfo.PayCode;
                    balance.PayName = orderInfo.PayName;
                    balance.PayNo = orderInfo.PayNo;
                    balance.PayTime = orderInfo.PayTime;
                    balance.CreateTime = DateTime.Now;
                    balance.UnionId = orderInfo.Id;
                    BalanceService.Insert(balance);
                    OrderNodeService.Insert(new OrderNode()
                    {
                        Id = Guid.NewGuid().ToString(),
                        CreateId = orderInfo.UserId,
                        OrderId = orderInfo.Id,
                        CreateTime = DateTime.Now,
                        Status = orderInfo.Status,
                        Title = "待接单",
                        SubTitle = "平台已经接收正在通知商家，请您耐心等待"
                    });
                    // This XML acknowledges the notification as handled.
                    return TextResult("<xml><return_code><![CDATA[SUCCESS]]></return_code><return_msg><![CDATA[OK]]></return_msg></xml>", "text/xml");
                }
            }
            return TextResult("", "text/xml");
        }
        [HttpPost]
        [AllowAnonymous]
        public async Task<HttpResponseMessage> Callbackitem()
        {
            ResponseHandler resHandler = new ResponseHandler(null);
            resHandler.SetKey(StringExtension.ValueOfAppSetting("TenPayV3_Key"));
            string result_code = resHandler.GetParameter("result_code");
            string transaction_id = resHandler.GetParameter("transaction_id");
            string out_trade_no = resHandler.GetParameter("out_trade_no");
            Log4NetHelper.WriteDebug(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, out_trade_no);
            if (result_code == "SUCCESS" && resHandler.IsTenpaySign())
            {
                // This matches the pending service Balance created by GetOrdersPayitem through its
                // payNo. Once that row is marked 20 it no longer matches.
                var balanceInfo = BalanceService.Singles(" and payno=@out_trade_no and isnull(status,0)<>20", new { out_trade_no });
                var orderInfo = balanceInfo == null ? null : OrdersService.Single(balanceInfo.UnionId);


                if (balanceInfo != null && orderInfo != null)
                {
                    balanceInfo.PayCode = transaction_id;
                    balanceInfo.PayTime = DateTime.Now;
                    balanceInfo.PayName = "微信支付";
                    balanceInfo.Status = 20;
                    BalanceService.Update(balanceInfo);
                    RechargeDto recharge = new RechargeDto();
                    recharge.CreateId = orderInfo.UserId;
                    recharge.Id = Guid.NewGuid().ToString();
                    // The owner gets points equal to ScoreCost, and the introducer, if any, gets
                    // twice that below.
                    recharge.Price = orderInfo.ScoreCost;
                    recharge.Title = "服务项目";
                    recharge.CreateTime = DateTime.Now;
                    recharge.UnionId = balanceInfo.UnionId;
                    RechargeService.Insert(recharge);
                    // CostPrice grows by ScoreCost and FinishTime is set, which lets
                    // PostOrdersNodeEnd move the order to 60.
                    OrdersService.Execute(" update orders set CostPrice=@CostPrice,FinishTime=getdate() where id=@UnionId", new { CostPrice=orderInfo.CostPrice+ orderInfo.ScoreCost, balanceInfo.UnionId });
                    OrderNodeService.Insert(new OrderNode()
                    {
                        Id = Guid.NewGuid().ToString(),
                        CreateId = balanceInfo.UserId,
                        CreateTime = DateTime.Now,
                        Status = 60,
                        Title = "服务完成",
                        OrderId = balanceInfo.UnionId,
                        SubTitle = "本次服务订单已完成，您可对本次服务进行评价"
                    });
                    var users = UsersService.Single(orderInfo.UserId);
                    if (!string.IsNullOrEmpty(users?.Introducer))
                    {
                        recharge.CreateId = users.Introducer;
                        recharge.Id = Guid.NewGuid().ToString();
                        recharge.Price = orderInfo.ScoreCost * 2;
                        recharge.Title = "双倍服务项目";
                        recharge.CreateTime = DateTime.Now;
                        recharge.UnionId = balanceInfo.UnionId;
                        recharge.Ext = orderInfo.UserId;
                        RechargeService.Insert(recharge);
                    }
                    return TextResult("<xml><return_code><![CDATA[SUCCESS]]></return_code><return_msg><![CDATA[OK]]></return_msg></xml>", "text/xml");
                }
            }
            return TextResult("", "text/xml");
        }

        public HttpResponseMessage PostOrdersRefund(OrdersAddDto model)
        {

            var single = OrdersService.Single(model.Id);
            // An after-sales request needs an existing order with no after-sales state yet and a
            // non-empty item list.
            if (single == null || single.AfterStatus > 0 || model.ItemList == null || model.ItemList.Count == 0)
            {
                return SuccessResult("订单状态发生改变", ResultCode.Error);
            }
            // The order row is updated before the items are checked. A failing item ends the
            // method before OrderItemService.Updates runs.
            OrdersService.Execute("update Orders set types=10, AfterRemarks=@AfterRemarks,AfterTime=getdate(),AfterStatus=10 where id=@Id", new { model.Id, model.AfterRemarks });

            foreach (var item in model.ItemList)
            {
                if (item.AfterQuantity > item.Quantity)
                {
                    return SuccessResult(item.Title + ",售后数量有误", ResultCode.Success);
                }
                item.AfterStatus = 10;
            }
            OrderItemService.Updates(model.ItemList);

            return SuccessResult("", ResultCode.Success);
        }
        [HttpPost]
        public HttpResponseMessage PostOrdersRefundResult(OrdersAddDto model)
        {
            var single = OrdersService.Single(model.Id);
            // The refund amount is the item total, read as text and converted to cents: "57.3"
            // becomes 5730.
            var list = QueryList<string>("select sum(Quantity*Price) from orderitem  where OrderId=@Id", new { model.Id });
            // Only paid orders at status 20 can be refunded.
            if (single == null || list.Count == 0 || single.Status != 20)
            {
                return SuccessResult("订单状态发生改变", ResultCode.Error);
            }
            // A WeChat refund also deletes the ledger rows and releases the coupon, as
            // cancellation does. The Alipay branch refunds the request's AfterRefund and then runs
            // only the final update.
            if (single.PayName == "微信支付")
            {
                var result = RefundWeChat(single.PayCode, single.PayNo, (list[0].ToDecimal().ToDouble() * 100).ToInt());
                if (result.result_code == "FAIL")
                    return SuccessResult("微信退款失败", ResultCode.Error);
                OrdersService.Execute("update orders set status=100 where id=@Id;delete from Recharge where unionid=@Id;delete from Balance where unionid=@Id;update UserCoupon set IsUse=0 where CouponId=@CouponId and userId=@UserId", new { single.Id, single.CouponId, single.UserId });
            }
            else
            {
                var result = RefundAlipay(single.PayNo, single.PayCode, model.AfterRefund.ToString());
                if (result.IsError)
                    return SuccessResult("支付宝退款失败", ResultCode.Error);
            }

            // Both branches end by setting status 100 and the after-sales fields from the request.
            OrdersService.Execute("update Orders set Status=100, AfterRefund=@AfterRefund,AfterMessage=@AfterMessage,AfterDate=getdate(),AfterStatus=@AfterStatus where id=@Id", model);
            return SuccessResult("", ResultCode.Success);

        }
        [HttpPost]
        //订单管理中更新状态
        public HttpResponseMessage PostOrdersChecks([FromBody]List<OrderItemDto> item)
        {
            // Returns the visible SKUs among the requested ids, each merged with the first
            // matching request line's Checked, Quantity (default 1) and No (default 1), and sorted
            // by No. Hidden or unknown ids are dropped, and the array binds to in @skuIds.
            var skuIds = item.Select(items => items.SkuId).ToArray();
            var where = " and isshow=1 and id in @skuIds ";
            var list = ProductSkuService.Query(where, new { skuIds }).ToList().ToDtoMapperList<ProductSku, ProductSkuDto>();
            foreach (var items in list)
            {
                items.Checked = item.FirstOrDefault(it => items.Id == it.SkuId)?.Checked??false;
                items.Quantity = item.FirstOrDefault(it => items.Id == it.SkuId)?.Quantity??1;
                items.No = item.FirstOrDefault(it => items.Id == it.SkuId)?.No??1;
            }
            list = list.OrderBy(items => items.No).ToList();
            return SuccessResult(list, ResultCode.Success);
        }

        

        [HttpPost]
        [AllowAnonymous]
        public HttpResponseMessage PostOrdersAlipay()
        {
            // Alipay posts form fields. Only TRADE_SUCCESS with an out_trade_no and a valid
            // signature is processed, and only an order still at 10 with that payNo is moved to
            // 20.
            var outTradeNo = HttpContext.Current.Request.Form["out_trade_no"];
            var alipayTradeNo= HttpContext.Current.Request.Form["trade_no"];
            Log4NetHelper.WriteDebug(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, outTradeNo);
            if (HttpContext.Current.Request.Form["trade_status"]== "TRADE_SUCCESS"&&!string.IsNullOrEmpty(outTradeNo) && AlipayNotifySigned())
            {
                var orderInfo = OrdersService.Singles(" and payno=@out_trade_no and status=10", new { out_trade_no = outTradeNo });
                if (orderInfo != null)
                {
                    orderInfo.PayCode = alipayTradeNo;
                    orderInfo.PayTime = DateTime.Now;
                    orderInfo.PayName = "支付宝支付";
                    orderInfo.Status = 20;
                    OrdersService.Update(orderInfo);
                    // The plain "success" text acknowledges the notification. Unlike Callback,
                    // this path writes only the order row.
                    return TextResult("success");
                }
            }
            return TextResult("");
        }

        [HttpGet]
        [AllowAnonymous]
        public HttpResponseMessage GetOrdersNews()
        {
            // These are dashboard counts returned without sign-in: orders at status 20, users at
            // status 10, status-60 orders with an invoice but no codeext, and type-0 articles at
            // statuses 300 and 200.
            var dand=Count(" select count(1) from orders  where 1=1 and status=20  ",null);
            var userd=Count(" select count(1) from users  where 1=1 and status=10  ",null);
            var invoicing = Count(" select count(1) from orders  where 1=1 and status=60 and invoiceId is  not null  and codeext is null ", null);
            var news =Count(" select count(1) from article  where 1=1 and status=300 and types=0 ", null);
            var product= Count(" select count(1) from article  where 1=1 and status=200 and types=0 ", null);
            return SuccessResult(new { userd, dand, invoicing, news, product }, ResultCode.Success);
        }
    }
}
