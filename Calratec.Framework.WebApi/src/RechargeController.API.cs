/*
 * Manages recharge orders for paid content over Web API, from creation through payment to listing
 * and export. PostRechargeAppend creates a pending order (status 10) priced from an article or
 * article item. GetRechargePay then settles it from the user's balance, or stores a fresh payNo
 * and starts a WeChat Pay or Alipay request. The provider notification actions pass that payNo to
 * PaidRecharge, which sets status 20 and credits the content owner with a Balance row. The
 * remaining actions list, filter, delete, reorder and export the same recharge records.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using Calratec.Framework.WebApi;
using Senparc.Weixin.TenPay;
using SS.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// 充值管理
    /// </summary>
    public partial class RechargeController : BaseController
    {
        #region Service
        /// <summary>
        /// Static fields, so every request in the application shares these four service instances.
        /// </summary>
        static readonly RechargeService RechargeService = new RechargeService();
        static readonly BalanceService BalanceService = new BalanceService();
        static readonly ArticleService ArticleService = new ArticleService();
        static readonly ArticleItemService ArticleItemService = new ArticleItemService();
        #endregion


        #region RESTfulAPI

        /// <summary>
        /// 预订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HttpResponseMessage PostRechargeAppend(RechargeDto model)
        {
            var time = DateTime.Now;//订单时间
            model.CreateId = userId;
            model.Id = Guid.NewGuid().ToString();
            // The first 8 bytes of a new Guid become a long, and its absolute value is the order's
            // Ext code; a seed of -1234 gives Ext "1234".
            byte[] buffer = Guid.NewGuid().ToByteArray();
            long codeSeed = BitConverter.ToInt64(buffer, 0);
            //查询是否已经存在订单
            var o = RechargeService.Singles(" and CreateId=@userId and status=10 and UnionId=@UnionId and Price=@Price and groups=@Groups", new { Groups = model.Groups, userId = userId, UnionId = model.UnionId, Price = model.Price });
            if (o != null)//存在情况
            {
                Dictionary<string, string> di = new Dictionary<string, string>();
                di["ext"] = o.Ext;
                di["price"] = o.Price.ToString();
                di["id"] = o.Id;
                return SuccessResult(di, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
            }

            //读取文章信息
            var dto = ArticleService.Single(model.UnionId).ToDtoMapper<Article, ArticleDto>();
            //如果非文章情况查找商品信息
            if (dto == null)
            {
                // When UnionId matches no article, the same id is looked up as an article item and
                // mapped into the same ArticleDto shape.
                dto = ArticleItemService.Single(model.UnionId).ToDtoMapper<ArticleItem, ArticleDto>();
            }
            model.ArticleId = dto?.Id;
            // UserId holds the content owner, not the buyer; PaidRecharge later credits this
            // account.
            model.UserId = dto.CreateId;
            // The stored price always comes from the article or item record, never from the
            // client.
            model.Price = dto.Price;//写入金额
            model.Ext = Math.Abs(codeSeed).ToString();
            model.Status = 10;//预订单
            model.CreateTime = time;
            // Groups 10 is tagged as a community payment, 20 as a task payment, and any other
            // value as a course payment.
            model.Tag = model.Groups == 10 ? "社群支付" : model.Groups == 20 ? "任务支付" : "课程支付";
            int x = RechargeService.Insert(model);
            Dictionary<string, string> d = new Dictionary<string, string>();
            d["ext"] = model.Ext;
            d["price"] = dto.Price.ToString();
            d["id"] = model.Id;
            // The ext, price and id are returned even when the insert affects no rows; only the
            // result code shows the failure.
            return SuccessResult(d, x > 0 ? ResultCode.Success : ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 支付充值
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRechargePay(string id)
        {
            // "balance" pays from the user's balance, "wechat" (the default when way is absent)
            // uses WeChat Pay, and any other value uses Alipay.
            var way = QueryString("way") ?? "wechat";
            var dto = RechargeService.Single(id);
            // Only pending orders (status 10) can be paid; a missing or already paid order returns
            // an error message.
            if (dto == null || dto.Status != 10)
            {
                return SuccessResult("当前订单状态发生改变", ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
            }
            //使用BitConverter.ToInt64函数将byte数组转换为int64格式                
            byte[] buffer = Guid.NewGuid().ToByteArray();
            long pay = BitConverter.ToInt64(buffer, 0);
            // Each pay request makes a new payNo, so a repeated request replaces the stored one
            // and only the latest payNo matches in PaidRecharge.
            string payNo = Math.Abs(pay).ToString();
            Dictionary<string, string> d = new Dictionary<string, string>();
            d["payNo"] = payNo;
            d["price"] = dto.Price.ToString();
            d["id"] = dto.Id;
            int x = 0;
            if (way == "balance")
            {
                //用户信息
                var user = GetUserInfo(" and id=@userId", new { userId = userId });
                //检查余额
                if (user.Balance.ToDecimal() <= 0 || user.Balance.ToDecimal() < dto.Price)
                {
                    return SuccessResult("您的支付余额不足", ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
                }
                else
                {
                    // The debit row reuses the order Id and stores the negated price under the
                    // payer, so a price of 8 is stored as -8.
                    BalanceService.Insert(new Balance() { Id = dto.Id, Price = decimal.Zero - dto.Price, CreateId = userId, Status = 20 });
                    dto.PayTime = DateTime.Now;
                    dto.PayName = "余额支付";
                    dto.Status = 20;
                    // Setting status 20 makes GetRechargeStatus report the order as paid and makes
                    // PaidRecharge reject it.
                    RechargeService.Update(dto);//修改状态
                    d["status"] = "20";
                    return SuccessResult(d, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
                }
            }
            else
            {
                // The path passed in is the notification address for that provider, and the
                // returned dictionary replaces d.
                if (way == "wechat")
                    d = PayWeChat(d, "/api/Recharge/Callback");
                else
                    d = PayAlipay(d, "/api/Recharge/PostRechargeAlipay");
                // Saves the payNo on the order; PaidRecharge finds the order by this value when
                // the notification arrives.
                x = RechargeService.Execute(" update top (1) recharge set payNo=@payNo where Id=@id", new { payNo = payNo, id = id });
                return SuccessResult(d, x > 0 ? ResultCode.Success : ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
            }
        }

        /// <summary>
        /// 获取充值状态
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRechargeStatus(string id)
        {
            // Returns the status of the first matching row as text, such as "10" for pending or
            // "20" for paid, or an empty string when no row matches.
            var lstr = this.QueryList<string>(" select status FROM recharge where id=@id", new { id = id });
            string str = "";
            if (lstr.Count() > 0)
                str = lstr[0];
            return SuccessResult(str, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 保存充值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HttpResponseMessage PostRechargeUpdate(RechargeDto model)
        {
            //读取数据
            var dto = RechargeService.Single(model.Id);
            if (dto == null)
                return SuccessResult("", ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
            // The loaded record is replaced wholesale by the mapped model, so every saved field
            // comes from the client; the load only checks that the id exists.
            dto = model.ToDtoMapper<RechargeDto, Recharge>();
            int x = RechargeService.Update(dto);
            return SuccessResult("", x > 0 ? ResultCode.Success : ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 充值管理列表
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRechargePage()
        {
            var x = GetPageParam<RechargeDto>();
            int count = 0;
            var stime = QueryString("stime");
            var etime = QueryString("etime");
            var queryUserId = QueryString("userId");
            // isPrice -1 (the default) adds no filter, 1 keeps positive amounts and 0 keeps
            // negative amounts.
            var isPrice = QueryString("isPrice").ToInt(-1);
            if (isPrice == 1)
                x.where += " and Price>0";
            if (isPrice == 0)
                x.where += " and Price<0";
            // The date range is added only when ToDateTimes returns false for both the stime and
            // etime strings.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                x.where += " and CreateTime>=@stime and CreateTime<=@etime";
            // On h5 the filter uses the userId query parameter (bound as @userId below), while on
            // mp it uses the caller's own id (bound as @userIds).
            if (platform == "h5")
            {

                x.where += "  and CreateId=@userId";
            }
            if (platform == "mp")
            {
                x.where += "  and CreateId=@userIds";
            }
            // pageIndex is zero-based: pageIndex 2 with pageSize 10 gives OFFSET 20 ROWS FETCH
            // NEXT 10 ROWS.
            x.pageData = RechargeService.QueryPage(x.where, $" OFFSET {x.pageIndex * x.pageSize} ROWS FETCH NEXT {x.pageSize} ROWS ONLY", x.orders, out count, new { stime, etime, userId = queryUserId, userIds = this.userId }).ToDtoMapperList<Recharge, RechargeDto>();
            #region 公共统计
            // Ceiling division: a count of 25 with a page size of 10 gives 3 pages, and a count of
            // 20 gives 2.
            x.pageMax = count % x.pageSize == 0 ? count / x.pageSize : count / x.pageSize + 1;
            x.pageTotal = count;
            // The where and orders text are cleared so the SQL fragments are not sent back in the
            // response.
            x.where = string.Empty;
            x.orders = string.Empty;
            #endregion
            return SuccessResult(x, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 读实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRecharge(string id)
        {
            var dto = RechargeService.Single(id);
            return SuccessResult(dto, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 查询实体
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRechargeQuery()
        {
            int status = QueryString("isCreate").ToInt();
            var text = QueryString("text");
            var where = String.Empty;
            #region 查找我创建的
            // Any positive isCreate value limits results to the caller's own pending orders.
            if (status > 0)
                where += " and CreateId=@userId and status=10";
            #endregion
            // charindex gives a substring match of text within title.
            if (!string.IsNullOrEmpty(text))
            {
                where += " and charindex(@text,title)>0 ";
            }
            where += "  order by CreateTime desc";
            var l = RechargeService.Query(where, new { userId = this.userId, text = text });
            return SuccessResult(l, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 全部数据
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRechargeAll()
        {
            // An empty where clause and no parameters return every recharge row.
            var l = RechargeService.Query("", null);
            return SuccessResult(l, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 充值删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostRechargeDelete([FromBody]string id)
        {
            int x = RechargeService.Delete(id);
            return SuccessResult("", x > 0 ? ResultCode.Success : ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostRechargeDeleteWhere([FromBody]string id)
        {
            var ids = System.Web.HttpContext.Current.Request.Headers["ids"];
            // The ids come from the "ids" request header as a comma-separated list; spaces, single
            // quotes and empty entries are dropped, so "'a', 'b',," yields a and b.
            var idList = (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim().Trim('\'')).ToArray();
            int x = RechargeService.DeleteWhere(" id in @ids", new { ids = idList });
            return SuccessResult("", x > 0 ? ResultCode.Success : ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 充值修改
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostRechargeIsShow([FromBody]string id)
        {
            var dto = RechargeService.Single(id);
            // UpdateIsShow runs only when the record exists; a missing id returns Error without an
            // update.
            if (dto == null)
                return SuccessResult("", ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
            int x = RechargeService.UpdateIsShow(id);
            return SuccessResult("", x > 0 ? ResultCode.Success : ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 修改排序
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostRechargeOrders([FromBody]PostOrdersViewModel models)
        {
            // The id and new orders value from the body go to UpdateOrders as one anonymous
            // parameter object.
            int x = RechargeService.UpdateOrders(new { Id = models.id, Orders = models.orders });
            return SuccessResult("", x > 0 ? ResultCode.Success : ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Excel导出
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRechargeExcel()
        {
            var x = GetPageParam<Recharge>();
            var stime = QueryString("stime");
            var etime = QueryString("etime");
            // Uses the same date rule as GetRechargePage; the where and orders text from
            // GetPageParam are then placed into the SQL string.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                x.where += " and CreateTime>=@stime and CreateTime<=@etime";
            var sql = GetQueryExcelTable();
            var name = GetExcelName("");
            // The columns come from GetQueryExcelTable and the row count is capped at maxTable.
            var dt = RechargeService.QueryExcelTable($"select top {maxTable} {sql} from Recharge where 1=1 {x.where} {x.orders}", new { stime = stime, etime = etime });
            string rootPath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
            // The workbook is written under the site root, and the file name is returned so the
            // caller can fetch it.
            bool exported = NPOIHelper.ExportCommon(name, "", dt, rootPath);
            return SuccessResult(name, exported ? ResultCode.Success : ResultCode.Error, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Excel导出预览
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostRechargeExcelList([FromBody]RechargeExcelDto model)
        {
            // The preview passes the posted filter and the caller's id to ExcelData.
            var x = RechargeService.ExcelData(model, userId, "");
            return SuccessResult(x, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
        }
        /// <summary>
        /// 微信回调
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [AllowAnonymous]
        public async Task<HttpResponseMessage> Callback()
        {
            Senparc.Weixin.TenPay.V3.ResponseHandler resHandler = new Senparc.Weixin.TenPay.V3.ResponseHandler(null);
            // The TenPayV3_Key app setting is the key that IsTenpaySign checks the notification
            // signature with.
            resHandler.SetKey(StringExtension.ValueOfAppSetting("TenPayV3_Key"));
            string result_code = resHandler.GetParameter("result_code");
            string transaction_id = resHandler.GetParameter("transaction_id");
            string out_trade_no = resHandler.GetParameter("out_trade_no");
            Log4NetHelper.WriteDebug(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, out_trade_no);
            // The checks run left to right and stop at the first failure, so PaidRecharge runs
            // only for a SUCCESS result with a valid signature. Only then is the SUCCESS
            // acknowledgment XML returned; every other case returns an empty body.
            if (result_code == "SUCCESS" && resHandler.IsTenpaySign() && PaidRecharge(out_trade_no, transaction_id, "微信支付"))
                return TextResult("<xml><return_code><![CDATA[SUCCESS]]></return_code><return_msg><![CDATA[OK]]></return_msg></xml>", "text/xml");
            return TextResult("", "text/xml");
        }

        /// <summary>
        /// 支付宝回调
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [AllowAnonymous]
        public HttpResponseMessage PostRechargeAlipay()
        {
            var outTradeNo = HttpContext.Current.Request.Form["out_trade_no"];
            var alipayTradeNo = HttpContext.Current.Request.Form["trade_no"];
            Log4NetHelper.WriteDebug(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, outTradeNo);
            // The order is marked paid only when trade_status is TRADE_SUCCESS, out_trade_no is
            // present and AlipayNotifySigned passes; only then is the plain "success" reply sent.
            if (HttpContext.Current.Request.Form["trade_status"] == "TRADE_SUCCESS" && !string.IsNullOrEmpty(outTradeNo) && AlipayNotifySigned() && PaidRecharge(outTradeNo, alipayTradeNo, "支付宝支付"))
                return TextResult("success");
            return TextResult("");
        }

        /// <summary>
        /// 支付回调：按支付单号把待支付的预订单标记为已支付，并给作者入账
        /// </summary>
        private bool PaidRecharge(string payNo, string payCode, string payName)
        {
            var dto = RechargeService.Singles(" and payno=@out_trade_no", new { out_trade_no = payNo });
            // A repeated notification for the same payNo finds status 20 and returns false, so the
            // owner is not credited twice.
            if (dto == null || dto.Status != 10) return false;
            dto.PayCode = payCode;
            dto.PayTime = DateTime.Now;
            dto.PayName = payName;
            dto.Status = 20;
            RechargeService.Update(dto);//修改状态
            // Credits the content owner (UserId, set when the order was created) with the positive
            // price; the Balance row reuses the order Id.
            BalanceService.Insert(new Balance() { Id = dto.Id, Price = dto.Price, CreateId = dto.UserId, Status = 20 });
            return true;
        }
        #endregion
    }
}
