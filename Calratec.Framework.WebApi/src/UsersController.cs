/*
 * Serves the user-account HTTP endpoints: admin listing, paging, editing, deleting and Excel
 * export, plus several login paths (mini-program code, SMS code, password and Weixin OAuth),
 * invitation and ExtFlag links between users, and order-count leaderboards. Each login path looks
 * the user up by openid, tel or mpid, creates a row through PostUsersAppend on first sight, and
 * then asks GetOwinToken for a token using either a client_credentials or a password grant. SMS
 * verification codes and a per-appid config blob are read from Redis database 0 on the loopback
 * address. The mini-program token call returns session_key to the client, and the client must send
 * it back to PostUsersRegist so the phone number can be decrypted.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net.Repository.Hierarchy;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using Calratec.Framework.WebApi.App_Class;
using Calratec.Framework.WebApi.Models;
using SS.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Web;
using System.Web.Http;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// Many endpoints act on the caller through the inherited userId, so a user can only change
    /// their own row; the admin endpoints take the target id from the request instead.
    /// </summary>
    public class UsersController : BaseController
    {
        /// <summary>
        /// Static readonly, so a single instance of each service is shared by every request this
        /// controller handles.
        /// </summary>
        private static readonly AccountService AccountService = new AccountService();
        private static readonly CouponService CouponService = new CouponService();
        private static readonly OrdersService OrdersService = new OrdersService();
        private static readonly RechargeService RechargeService = new RechargeService();
        /// <summary>
        /// Mutates the DTO it is given by assigning a fresh Id and timestamps, so callers such as
        /// GetUserWechatRedirect can keep using that same object's Id after the insert.
        /// </summary>
        public HttpResponseMessage PostUsersAppend(UsersDto model)
        {
            var nowDate = DateTime.Now;
            model.Id = Guid.NewGuid().ToString();
            model.LoginTime = nowDate;
            model.CreateTime = nowDate;
            var result = UsersService.Insert(model);
            // Success is reported only when the insert affected at least one row.
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        public HttpResponseMessage PostUsersUpdate(UsersDto model)
        {
            // The stored row is read only to confirm that the id exists; if it does not, the
            // update is not attempted.
            var usersModel = UsersService.Single(model.Id);
            if (usersModel == null)
                return SuccessResult("", ResultCode.Error);
            // Everything written comes from the incoming DTO mapped to the entity, not from the
            // row just read.
            usersModel = model.ToDtoMapper<UsersDto, Users>();
            var result = UsersService.Update(usersModel);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpGet]
        public HttpResponseMessage GetUsersPage()
        {
            // Starts from the base paging parameters, and each optional filter below appends an
            // "and" clause to pm.where.
            var pm = GetPageParam<UsersDto>();
            var total = 0;
            var stime = QueryString("stime");
            var etime = QueryString("etime");
            // A missing or non-numeric status becomes -1, which adds no filter, while status=0
            // does filter on 0.
            var status = QueryString("status").ToInt(-1);
            if (status > -1)
                pm.where += "  and status=@status";
            var tel = QueryString("tel");
            if (!string.IsNullOrWhiteSpace(tel))
                pm.where += "  and charindex(@tel,tel)>0";
            var code = QueryString("code");
            if (!string.IsNullOrWhiteSpace(code))
                pm.where += "  and charindex(@code,code)>0";
            var realName = QueryString("realName");
            if (!string.IsNullOrWhiteSpace(realName))
                pm.where += "  and charindex(@realName,realName)>0";
            var nickName = QueryString("nickName");
            if (!string.IsNullOrWhiteSpace(nickName))
                pm.where += "  and charindex(@nickName,nickName)>0";
            var extFlag = QueryString("extFlag");
            if (!string.IsNullOrWhiteSpace(extFlag))
                pm.where += "  and charindex(@extFlag,extFlag)>0";
            // The offset is pageIndex * pageSize, so pageIndex is zero-based: page 2 with size 10
            // skips 20 rows.
            pm.pageData = UsersService.QueryPage(pm.where, string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", pm.pageIndex * pm.pageSize, pm.pageSize), pm.orders,
                 out total, new { status = status, code = code, userId= userId, stime= stime, etime= etime, tel= tel,realName= realName,nickName= nickName,extFlag= extFlag }).ToDtoMapperList<Users, UsersDto>();
            // Rounds the page count up: a total of 45 with a page size of 10 gives 4 remaining 5,
            // so pageMax is 5.
            pm.pageMax = total % pm.pageSize == 0 ? total / pm.pageSize : total / pm.pageSize + 1;
            pm.pageTotal = total;
            // Clears the SQL fragments so that the raw where and order text is not sent back to
            // the client.
            pm.where = string.Empty;
            pm.orders = string.Empty;
            return SuccessResult(pm);
        }

        [HttpGet]
        public HttpResponseMessage GetUsers(string id)
        {
            var users = UsersService.Single(id)?.ToDtoMapper<Users, UsersDto>();
            // For the h5 platform only a public subset of the profile is returned; other platforms
            // receive the full DTO.
            if (platform== "h5") {
                return SuccessResult(new { users.NickName, users.Content, users.Id, users.AvatarUrl, users.ExtTag,users.Ext });
            }
            else {
                // The mp platform also loads the inviting user's record when the profile names an
                // introducer.
                if (platform == "mp" && !string.IsNullOrEmpty(users?.Introducer))
                {
                    users.IntroducerUser = UsersService.Single(users.Introducer);
                }
                return SuccessResult(users);
            }
        }

        [HttpGet]
        public async System.Threading.Tasks.Task<HttpResponseMessage> GetUsersChat(string text)
        {
            // The chat service address comes from the ChatUrl app setting, and a new client is
            // built for each call.
            var client = new RestSharp.RestClient(StringExtension.ValueOfAppSetting("ChatUrl"));
            var requests = new RestSharp.RestRequest(RestSharp.Method.POST);
            Dictionary<string, string> dict = new Dictionary<string, string>();
            var data= new List<Dictionary<string, string>>();
            dict.Add("roleType", "user");
            dict.Add("content", text ?? "");
            data.Add(dict);
            // Body shape: {apiToken, data:[{roleType:"user", content:text}]}; a null text is sent
            // as an empty string.
            var json = JsonConvert.SerializeObject(new { apiToken="", data });
            requests.AddParameter("application/json", json, RestSharp.ParameterType.RequestBody);

            RestSharp.IRestResponse response = await client.ExecuteAsync(requests);

            // The response body must be a JSON object, because JObject.Parse throws on any other
            // content.
            JObject j = JObject.Parse(response.Content);
            
            return SuccessResult(j);
        }

  
        [HttpGet]
        public HttpResponseMessage GetUsersQuery()
        {
            // An empty where string and an empty parameter object return every user row.
            var users = UsersService.Query("", new object { });
            return SuccessResult(users);
        }

        [HttpGet]
        public HttpResponseMessage GetUsersAll()
        {
            var users = UsersService.Query("", new object { });
            return SuccessResult(users);
        }
   
        [HttpPost]
        public HttpResponseMessage PostUsersDelete([FromBody] string id)
        {
            var result = UsersService.Delete(id);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
 
        [HttpPost]
        public HttpResponseMessage PostUsersDeleteWhere([FromBody] string id)
        {
            // The body id is not used; the ids come from the comma-separated "ids" request header.
            var ids = HttpContext.Current.Request.Headers["ids"];
            // Each entry is trimmed of spaces and single quotes, so "'a', 'b'" becomes ["a","b"],
            // and empty entries are dropped.
            var idList = (ids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim().Trim('\'')).ToArray();
            var result = UsersService.DeleteWhere(" id in @ids", new { ids = idList });
            // Users whose ExtFlag pointed at a deleted user are detached and reset to status 0;
            // the reported result reflects only the delete count.
            UsersService.Execute(" update Users set ExtFlag='',status=0 where ExtFlag in @ids", new { ids = idList });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostUsersIsShow([FromBody] string id)
        {
            var model = UsersService.Single(id);
            if (model == null)
                return SuccessResult("", ResultCode.Error);
            // Flips the visibility flag, so calling this twice restores the original state.
            model.IsShow = !model.IsShow;
            var result = UsersService.Update(model);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostUsersOrders([FromBody] PostOrdersViewModel models)
        {
            var result = UsersService.UpdateOrders(new { id = models.id, orders = models.orders });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }


        [HttpGet]
        public HttpResponseMessage GetUsersExcel()
        {
            // Builds its own filters like GetUsersPage, but reads straight into a DataTable
            // instead of mapping to DTOs.
            var pm = GetPageParam<Users>();
            var stime = QueryString("stime");
            var etime = QueryString("etime");
            var tel = QueryString("tel");
            if (!string.IsNullOrWhiteSpace(tel))
                pm.where += "  and charindex(@tel,tel)>0";
            var realName = QueryString("realName");
            if (!string.IsNullOrWhiteSpace(realName))
                pm.where += "  and charindex(@realName,realName)>0";
            var nickName = QueryString("nickName");
            if (!string.IsNullOrWhiteSpace(nickName))
                pm.where += "  and charindex(@nickName,nickName)>0";
            // The date range clause is added only when the ToDateTimes check returns false for
            // both stime and etime.
            if (!stime.ToDateTimes(new DateTime()) && !etime.ToDateTimes(new DateTime()))
                pm.where += " and CreateTime>=@stime and CreateTime<=@etime";

            var excelTable = GetQueryExcelTable();
            var fileName = GetExcelName();
            // Selects at most maxTable rows, using the column list from GetQueryExcelTable and the
            // filter and order fragments.
            var dt = UsersService.QueryExcelTable(string.Format("select top {0} {1} from Users where 1=1 {2} {3}", maxTable, excelTable, pm.where, pm.orders), new { stime = stime, etime = etime, tel= tel, realName= realName, nickName= nickName });
            var appPath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
            // The workbook is written under the application root; the client receives the file
            // name and a success flag.
            var result = NPOIHelper.ExportCommon(fileName, "", dt, appPath);

            return SuccessResult(fileName, result ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostUsersExcelList([FromBody]UsersExcelDto model)
        {
            // The import is attributed to the current user, and whatever ExcelData returns is sent
            // back as the response data.
            var error = UsersService.ExcelData(model, userId, "");
            return SuccessResult(error);
        }
        [HttpPost]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<HttpResponseMessage> PostUsersToken( MiniLoginViewModel models)
        {
            var appid = StringExtension.ValueOfAppSetting("appid");
            var secret = StringExtension.ValueOfAppSetting("secret");
            // Exchanges the client's login code for an openid and session_key, with appid and
            // secret taken from app settings.
            var client = new RestSharp.RestClient($"{StringExtension.ValueOfAppSetting("Jscode2SessionUrl")}?appid={appid}&secret={secret}&grant_type=authorization_code&js_code={models.Code}");
            var request = new RestSharp.RestRequest(RestSharp.Method.GET);

            RestSharp.IRestResponse response = client.Execute(request);
            JObject job = JObject.Parse(response.Content);
            // The lookup of openid throws if the response has no openid field, for example when
            // the code is invalid.
            var openid = job["openid"].ToString();

            var model = GetUserInfo(" and openid=@openid", new { openid = openid });
            // A user row counts as existing only if it also has a Code; otherwise a new row is
            // built and inserted.
            if (model == null || string.IsNullOrEmpty(model.Code))
            {
                var users = new UsersDto();
                users.Openid = openid;
                users.LoginIp = Common.GetIP();
                users.Address = GetAddress(users.LoginIp);
                users.MobileParams = models.Info;
                users.Platform = "miniprogram";
                users.Introducer = models.Introducer;
                // The user code is the absolute value of the first four GUID bytes read as an
                // Int32; a value of -123456 becomes "123456".
                Byte[] b = Guid.NewGuid().ToByteArray();
                int i = BitConverter.ToInt32(b, 0);
                users.Code = Math.Abs(i).ToString();
                PostUsersAppend(users);
            }
            else
            {
                // Returning users only have their LoginTime refreshed, and at most one row is
                // touched.
                UsersService.Execute($" update top (1) users set LoginTime=getdate() where openid=@openid", new { openid = openid });
            }
            var dict = new Dictionary<string, string>();
            dict.Add("grant_type", "client_credentials");
            // The openid serves as both client id and secret in the client_credentials grant.
            dict.Add("client_id", openid);
            dict.Add("client_secret", openid);
            var owinToken = await GetOwinToken(dict, new OpenTokenViewModel { OpenId= openid, Platform = "mini授权登录", OpenType = "mini" });
            // session_key is passed back to the client so it can send it to PostUsersRegist for
            // phone decryption.
            owinToken.session_key= job["session_key"].ToString();
            owinToken.openid = openid;

            return SuccessResult(owinToken);
        }


        public HttpResponseMessage PostUsersRegist(UsersDto model)
        {
            // Nothing is changed when no row has this openid, but the current user's info is still
            // returned.
            var item = UsersService.Singles(" and openid=@Openid", new { Openid = model.Openid });
            if (item != null)
            {
                item.LoginTime = DateTime.Now;
                item.AvatarUrl = model.AvatarUrl;
                item.NickName = model.NickName;
                // An introducer can be rewarded only once: the recharge of 100 is written for the
                // introducer only while this user has none recorded.
                if (string.IsNullOrEmpty(item.Introducer) && !string.IsNullOrEmpty(model.Introducer)) {

                    //充值记录
                    var rechargeDto = new RechargeDto();
                    rechargeDto.CreateId = model.Introducer;
                    rechargeDto.Id = Guid.NewGuid().ToString();
                    rechargeDto.Price = 100;
                    rechargeDto.Title = "邀请好友";
                    rechargeDto.CreateTime = DateTime.Now;
                    // UnionId records which invited user triggered the reward.
                    rechargeDto.UnionId = item.Id;
                    RechargeService.Insert(rechargeDto);
                }
                if (string.IsNullOrEmpty(item.Introducer))
                    item.Introducer = model.Introducer;
                // An existing ExtFlag is kept, and any non-empty ExtFlag forces status 40.
                if (string.IsNullOrEmpty(item.ExtFlag))
                    item.ExtFlag = model.ExtFlag;
                if (!string.IsNullOrEmpty(item.ExtFlag))
                    item.Status = 40;
                // Only the first time a phone number is bound does the user get it decrypted and
                // receive the coupons.
                if (string.IsNullOrEmpty(item.Tel))
                {
                    item.Tel = GetPhoneNumber(model);
                    //优惠券
                    var couponList = CouponService.Query(" and isshow=1 and status=30");
                    foreach (var p in couponList)
                    {
                        var model_UserCoupon = new UserCoupon()
                        {
                            Id = Guid.NewGuid().ToString(),
                            CouponId = p.Id,
                            CreateTime = DateTime.Now,
                            UserId = item.Id,
                            OffDate = p.UseWay == 10 ? p.EndTime : DateTime.Now.AddDays(p.UpperLimit)
                        };
                        UserCouponService.Insert(model_UserCoupon);
                    }

                }
                UsersService.Update(item);
            }
            // The returned profile is the one for the token's userId, not necessarily the row
            // found by openid.
            return GetUsersInfo();
        }

        /// <summary>
        /// Decrypts the mini-program phone payload with AES-128-CBC and PKCS7 padding, using the
        /// base64 session_key as key and the base64 iv as IV.
        /// </summary>
        private string GetPhoneNumber(UsersDto data)
        {
            RijndaelManaged aesalg = new RijndaelManaged();
            aesalg.KeySize = 128;
            aesalg.Padding = PaddingMode.PKCS7;
            aesalg.Mode = CipherMode.CBC;
            aesalg.Key = Convert.FromBase64String(data.session_key);
            aesalg.IV = Convert.FromBase64String(data.iv);

            // Invalid base64 throws FormatException, and a wrong key or IV usually fails during
            // padding removal with a CryptographicException.
            byte[] rawData = Convert.FromBase64String(data.encryptedData);
            ICryptoTransform transform = aesalg.CreateDecryptor(aesalg.Key, aesalg.IV);
            String phoneNumber;

            using (MemoryStream stream = new MemoryStream(rawData))
            {
                using (CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Read))
                {
                    using (StreamReader sr = new StreamReader(cs))
                    {
                        // The plaintext must be a JSON object with a phoneNumber field.
                        JObject json_o = JsonConvert.DeserializeObject(sr.ReadToEnd()) as JObject;
                        phoneNumber = json_o["phoneNumber"].ToString();
                    }
                }
            }

            return phoneNumber;
        }
        /// <summary>
        /// Loads any image GDI+ can read, re-encodes it as JPEG in memory and returns the base64 of
        /// those bytes, or null on any exception.
        /// </summary>
        public static string ImageToBase64(string fileFullName)
        {
            try
            {
                Bitmap bmp = new Bitmap(fileFullName);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] arr = new byte[ms.Length];
                // The stream is rewound after Save so that Read starts from the first byte.
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                return Convert.ToBase64String(arr);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
      
        public HttpResponseMessage GetUsersInfo()
        {
            // Looks up the caller by the userId taken from the request context.
            var result = GetUserInfo(" and id=@userId", new { userId = userId });
            return SuccessResult(result);
        }


        [HttpPost]
        public HttpResponseMessage PostUsersInfo(UsersDto model)
        {
            // Overwriting Id with the caller's id means the client cannot update another user's
            // profile.
            model.Id = userId;
            // Only the listed profile columns are written; all of them take the DTO's values,
            // including empty ones.
            var result = UsersService.Execute($" update users set AvatarUrl=@AvatarUrl,NickName=@NickName,Content=@Content,Gender=@Gender,Birthday=@Birthday,ext=@Ext where id=@Id", model);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostUsersTel(UsersDto model)
        {
            model.Id = userId;
            var result = UsersService.Execute($" update users set tel=@Tel where id=@Id", model);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        //手机号注册登录

        [HttpPost]
        [AllowAnonymous]
        public HttpResponseMessage PostUsersRegistTel(UsersDto model)
        {
            // Identity, time, IP, address and platform are filled before validation; they are
            // discarded if any check fails.
            var nowDate = DateTime.Now;
            model.Id = Guid.NewGuid().ToString();
            model.LoginTime = nowDate;
            model.CreateTime = nowDate;
            model.LoginIp = Common.GetIP();
            model.Address = GetAddress(model.LoginIp);
            model.IsShow = true;
            model.Platform = origin ?? "";
            Byte[] b = Guid.NewGuid().ToByteArray();
            int i = BitConverter.ToInt32(b, 0);
            // Refuses to register a phone number that already has a user.
            var user = GetUserInfo(" and tel=@Tel", new { Tel = model.Tel });
            if (user != null)
                return SuccessResult("手机号已经注册", ResultCode.Error);
            if (model.Password!= model.OkPassword)
                return SuccessResult("新密码与确认密码不一致",ResultCode.Error);
            // The SMS code is stored in Redis under the phone number as key; a missing or
            // different value rejects the request.
            using (CSRedis.RedisClient redis = new CSRedis.RedisClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 6379)))
            {
                redis.Select(0);
                var cachedCode = redis.Get(model.Tel);
                if (string.IsNullOrEmpty(cachedCode) || cachedCode != model.Code)
                {
                    return SuccessResult("验证码不确认", ResultCode.Error);
                }
            }

            // model.Code carried the SMS code up to here; it is replaced with the generated user
            // code only after verification.
            model.Code = Math.Abs(i).ToString();
            var result = UsersService.Insert(model);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }




        //密码登录
        [HttpPost]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<HttpResponseMessage> PostUsersPsw(PswLoginViewModel model)
        {
            var dict = new Dictionary<string, string>();
            // Password grant with tel as the username; the token endpoint checks the credentials.
            dict.Add("grant_type", "password");
            dict.Add("username", model.Tel);
            dict.Add("password", model.Password);
            var owinToken = await GetOwinToken(dict,new OpenTokenViewModel { Platform  = "pc密码登录", OpenType = "pc" });

            // An empty access_token means the login failed, and the token's own error text is used
            // when it has one.
            if (string.IsNullOrEmpty(owinToken.access_token)) return SuccessResult(owinToken.error ?? "账号密码不匹配", ResultCode.Error);
            return SuccessResult(new { owinToken = owinToken, usersDto = GetUserInfo(" and tel=@newstr", new { newstr = model.Tel }) });
        }

        //验证码登录
        [HttpPost]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<HttpResponseMessage> PostUsersCode(UsersDto model)
        {
            // The Redis connection stays open across the user lookup and creation, then closes
            // before the token request.
            using (CSRedis.RedisClient redis = new CSRedis.RedisClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 6379)))
            {
                redis.Select(0);
                var cachedCode = redis.Get(model.Tel);
                if (string.IsNullOrEmpty(cachedCode) || cachedCode != model.Code)
                    return SuccessResult("验证码不确认", ResultCode.Error);

                var u_model = UsersService.Singles(" and tel=@Tel", new { Tel = model.Tel });
                // First login by SMS code creates the account with no password, using the nickname
                // and avatar sent.
                if (u_model == null)
                {
                    var users = new UsersDto();
                    users.Tel = model.Tel;
                    users.LoginIp = Common.GetIP();
                    users.Address = GetAddress(users.LoginIp);
                    users.IsShow = true;
                    users.NickName = model.NickName;
                    users.AvatarUrl = model.AvatarUrl;
                    Byte[] b = Guid.NewGuid().ToByteArray();
                    int i = BitConverter.ToInt32(b, 0);
                    users.Code = Math.Abs(i).ToString();
                    PostUsersAppend(users);
                }
                // For an existing user, the nickname and avatar are updated only when a nickname
                // is given and the caller is already authenticated, and the row updated is the
                // caller's.
                if (u_model != null && !string.IsNullOrEmpty(model.NickName) && !string.IsNullOrEmpty(userId))
                {
                    UsersService.Execute($"update  users set NickName=@NickName,AvatarUrl=@AvatarUrl where id=@userId ", new { NickName = model.NickName, AvatarUrl = model.AvatarUrl, userId = userId,tel=model.Tel });

                }
             
            }
            var dict = new Dictionary<string, string>();
            dict.Add("grant_type", "password");
            dict.Add("username", model.Tel);
            // The SMS code itself is sent as the password field of the password grant.
            dict.Add("password", model.Code);

            var owinToken = await GetOwinToken(dict, new OpenTokenViewModel { Platform = "pc验证码登录", OpenType = "pc" });
            if (string.IsNullOrEmpty(owinToken.access_token)) return SuccessResult(owinToken.error ?? "验证码不确认", ResultCode.Error);
            return SuccessResult(new { owinToken = owinToken, usersDto = GetUserInfo(" and tel=@newstr", new { newstr = model.Tel }) });
        }
        [HttpGet]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<HttpResponseMessage> GetUsersToken(string openId,string platform)
        {

            // Calls the private overload below; the token object is always returned with a success
            // code, even when it holds an error.
            var result = await PostUsersToken(new OpenTokenViewModel { Platform= platform, OpenId = openId, OpenType = "mini" });
            return SuccessResult(result, ResultCode.Success);
        }

        /// <summary>
        /// Issues a client_credentials token with the open id as both client id and secret, passing
        /// model through as token metadata.
        /// </summary>
        private async System.Threading.Tasks.Task<OwinTokenViewModel> PostUsersToken([FromBody] OpenTokenViewModel model)
        {

            var dict = new Dictionary<string, string>();
            dict.Add("grant_type", "client_credentials");
            dict.Add("client_id", model.OpenId);
            dict.Add("client_secret", model.OpenId);
            return await GetOwinToken(dict, model);
        }

        [HttpGet]
        public HttpResponseMessage GetUsersConfigs()
        {
            using (CSRedis.RedisClient redis = new CSRedis.RedisClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 6379)))
            {
                var appid = StringExtension.ValueOfAppSetting("appid");
                redis.Select(0);
                // The config is stored as a JSON string keyed by the appid setting; when nothing
                // is stored the data is an empty string.
                var t = redis.Get(appid);
                if (!string.IsNullOrEmpty(t))
                    return SuccessResult(JsonConvert.DeserializeObject<Dictionary<string, string>>(t));

            }
            return SuccessResult("");
        }

        [HttpPost]
        public HttpResponseMessage PostUsersConfigs(UsersConfigsViewModel model)
        {
            using (CSRedis.RedisClient redis = new CSRedis.RedisClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 6379)))
            {
                var appid = StringExtension.ValueOfAppSetting("appid");
                redis.Select(0);
                // Stores Content as given, so GetUsersConfigs can read it back only if it is a
                // JSON object of string values.
                redis.Set(appid,model.Content);
            }
            return SuccessResult("");
        }


        //微信授权登录

        [HttpGet]
        [AllowAnonymous]
        public HttpResponseMessage GetUserWechatLogin()
        {
            var url = QueryString("url");
            var appid = StringExtension.ValueOfAppSetting("mpappid");
            // When no return url is passed, the user is redirected to domain + "/tel" after
            // authorizing.
            url = string.IsNullOrEmpty(url) ? domain + "/tel" : url;
            // The snsapi_userinfo scope is needed so that GetUserWechatRedirect can later fetch
            // the nickname and avatar.
            var o = Senparc.Weixin.MP.AdvancedAPIs.OAuthApi.GetAuthorizeUrl(appid, url, "", Senparc.Weixin.MP.OAuthScope.snsapi_userinfo);
            return SuccessResult(o);
        }


        [HttpPost]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<HttpResponseMessage> GetUserWechatRedirect(MiniLoginViewModel t)
        {
            var appid = StringExtension.ValueOfAppSetting("mpappid");
            var secret = StringExtension.ValueOfAppSetting("mpsecret");
            if (!string.IsNullOrEmpty(t.Code))
            {
                // Exchanges the OAuth code for an access token and openid; errcode is compared
                // below by its enum member name.
                var OAuthAccessToken = Senparc.Weixin.MP.AdvancedAPIs.OAuthApi.GetAccessToken(appid, secret, t.Code);
                var geterrcode = OAuthAccessToken.errcode.ToString();
                // Logs the token result at error level, whether or not the request succeeded.
                Log4NetHelper.WriteError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, JsonConvert.SerializeObject(new { OAuthAccessToken.errcode, OAuthAccessToken.errmsg, OAuthAccessToken.openid }));
                if (geterrcode == "请求成功")
                {
                    var userInfo = Senparc.Weixin.MP.AdvancedAPIs.OAuthApi.GetUserInfo(OAuthAccessToken.access_token, OAuthAccessToken.openid);
                    Log4NetHelper.WriteError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, JsonConvert.SerializeObject(userInfo));
                    // Users from this flow are keyed by mpid, which is separate from the
                    // mini-program openid column.
                    var users = UsersService.Singles(" and mpid=@mpid", new { mpid = OAuthAccessToken.openid })?.ToDtoMapper<Users, UsersDto>();
                    if (users == null)
                    {
                        users = new UsersDto();
                        users.Mpid = OAuthAccessToken.openid;
                        users.NickName = userInfo.nickname;
                        users.AvatarUrl = userInfo.headimgurl;
                        users.Language = userInfo.language;
                        users.Groups = 10;
                        // sex 0, 1 and any other value map to three gender labels.
                        users.Gender = userInfo.sex == 0 ? "未知" : userInfo.sex == 1 ? "男" : "女";
                        users.Unionid = userInfo.unionid;
                        users.Platform = "subscribe";
                        users.IsShow = true;
                        users.MobileParams = t.Info;
                        Byte[] b = Guid.NewGuid().ToByteArray();
                        int i = BitConverter.ToInt32(b, 0);
                        users.Code = Math.Abs(i).ToString();
                        // PostUsersAppend assigns Id on this same object, which lets the Update
                        // below find the new row.
                        PostUsersAppend(users);
                    }
                    // Profile fields are refreshed from the OAuth data on every login, not only on
                    // the first.
                    users.NickName = userInfo.nickname;
                    users.AvatarUrl = userInfo.headimgurl;
                    users.LoginIp = Common.GetIP();
                    users.Address = GetAddress(users.LoginIp);
                    users.LoginTime = DateTime.Now;
                    users.MobileParams = t.Info;
                    UsersService.Update(users);
                    // The token uses the mpid as client id, and its OpenType is "mini".
                    var owinToken = await PostUsersToken(new OpenTokenViewModel { OpenId = OAuthAccessToken.openid, OpenType = "mini" });
                    if (owinToken == null)
                    {
                        return SuccessResult("token授权失败",ResultCode.Error);
                    }
                    return SuccessResult(new
                    {
                        result = new
                        {
                            nickName = users.NickName,
                            avatarUrl = users.AvatarUrl,
                            gender = users.Gender,
                            openid = users.Openid,
                            mpid = users.Mpid,
                            code = users.Code,
                            unionid = users.Unionid
                        },
                        owinToken = owinToken
                    });
                }
            }
            // Reached when no code is sent or the token exchange does not succeed.
            return SuccessResult("", ResultCode.Error);
        }


        [HttpGet]
        public HttpResponseMessage GetUsersextFlagid()
        {
            var extFlag = QueryString("extFlag");
           
            // A non-empty extFlag links the user with status 40; an empty one unlinks with status
            // 0.
            var s = string.IsNullOrEmpty(extFlag) ? ",status=0" : ",status=40";
            // The target is unionId or, when that is null, the caller; the update applies only if
            // the target is the caller or is already flagged to the caller.
            var result = UsersService.Execute($" update Users set ExtFlag=@extFlag"+ s + " where id=@unionId and (id=@userId or ExtFlag=@userId)", new { extFlag = extFlag, unionId = QueryString("unionId")??userId, userId });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostUsersStatus(UsersDto model)
        {
            // The old row is read before the update so that u.Status still holds the previous
            // status.
            var u = UsersService.Single(model.Id);
            if (u == null)
                return SuccessResult("", ResultCode.Error);
            var result = UsersService.Execute(" update Users set Status=@Status" + " where id=@Id", new { Id = model.Id, Status = model.Status });
            //变禁止解除ExtFlag
            if (u.Status == 30 && model.Status != 30)
            {
                UsersService.Execute($" update Users set ExtFlag='',status=0 where ExtFlag=@Id", new { Id = model.Id });
             
            }
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }


        [HttpPost]
        public HttpResponseMessage PostUsersExt(UsersDto model)
        {
            // Ext must be a JSON object of strings that contains a myName key, otherwise a
            // KeyNotFoundException is thrown.
            var json = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string,string>>(model.Ext);
            model.RealName = json["myName"];
            // Saving ext also sets the caller's status to 10.
            var result = UsersService.Execute(" update Users set ext=@Ext,RealName=@RealName, Status=10 where id=@userId", new { Ext = model.Ext,RealName=model.RealName,userId= userId });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostUsersExtMore(UsersDto model)
        {
            // Targets model.Id rather than the caller, so any id can be updated.
            var result = UsersService.Execute(" update Users set ExtMore=@ExtMore" + " where id=@Id", new { Id = model.Id, ExtMore = model.ExtMore });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpGet]
        public HttpResponseMessage GetUsersIntroducer()
        {
            //已完成金额
            var dprice = RechargeService.Query(" and ext in(select id from users where Introducer=@userId)", new { userId = userId }).Sum(x => x.Price);
            //邀请列表
            var list = UsersService.Query(" and Introducer=@userId order by CreateTime desc", new { userId = userId }).
                Select(item => new { item.NickName, item.AvatarUrl, item.Tel, item.CreateTime });
            //交易记录
            var orderList= OrdersService.Query(" and UserId in(select id from users where  Introducer=@userId) order by CreateTime desc", new { userId = userId }).Select(item => new { item.Code, Price = (item.TolCost + item.ScoreCost) * 2, RigPrice = item.TolCost + item.ScoreCost });
            // The counts come from the projected sequences, so they match the lists returned.
            return SuccessResult(new { almList = list, orderList = orderList, listCount = list.Count(), orderCount = orderList.Count(),dprice=dprice });
        }

        [HttpGet]
        public HttpResponseMessage GetUsersextFlag()
        {
            var my = QueryString("my");
            string w = string.Empty;
            // Unless "my" is supplied, the caller's own row is listed along with the users flagged
            // to them.
            if (string.IsNullOrEmpty(my)) w = " or id=@userId ";
            var list = UsersService.Query($" and extFlag=@userId "+ w + " order by extFlag",new { userId = userId }).
                Select(item => new { item.Id, item.NickName, item.AvatarUrl, item.Tel,item.CreateTime });
            return SuccessResult(list);
        }


        [HttpGet]
        public HttpResponseMessage GetUsersDaytop()
        {
            // Counts today's orders per UnionId and returns users ranked by that count; the count
            // is aliased to Latitude so it maps onto the Users type, and a user with 3 orders
            // today shows Latitude 3.
            var list = this.QueryList<Users>("  select avatarUrl,nickName,Price Latitude from users a inner join (\r\nselect count(1) Price,UnionId from Orders b where   DateDiff(day, b.CreateTime, getdate()) = 0 group by UnionId) b on a.id= b.UnionId  order by Price desc ", new { userId = userId });
            return SuccessResult(list.Select(x => new { x.NickName, x.AvatarUrl,x.Latitude }));
        }
        [HttpGet]
        public HttpResponseMessage GetUsersWeektop()
        {
            // Same ranking as GetUsersDaytop, but DateDiff(week) = 0 counts orders in the current
            // calendar week.
            var list = this.QueryList<Users>("select avatarUrl,nickName,Price Latitude from users a inner join (\r\nselect count(1) Price,UnionId from Orders b where   DateDiff(week, b.CreateTime, getdate()) = 0 group by UnionId) b on a.id= b.UnionId  order by Price desc", new { userId = userId });
            return SuccessResult(list.Select(x => new { x.NickName, x.AvatarUrl, x.Latitude }));
        }

        [HttpGet]
        public HttpResponseMessage GetUsersMonthtop()
        {
            // Same ranking again, with DateDiff(mm) = 0 limiting it to orders in the current
            // calendar month.
            var list = this.QueryList<Users>("select avatarUrl,nickName,Price Latitude from users a inner join (\r\nselect count(1) Price,UnionId from Orders b where   DateDiff(mm, b.CreateTime, getdate()) = 0 group by UnionId) b on a.id= b.UnionId  order by Price desc", new { userId = userId });
            return SuccessResult(list.Select(x => new { x.NickName, x.AvatarUrl, x.Latitude }));
        }


    }
}
