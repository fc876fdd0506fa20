// Stand-in for Senparc.Weixin.TenPay (WeChat Pay V3 in the Senparc SDK), which NuGet does not serve here.
// ResponseHandler really reads the payment notification WeChat Pay posts (XML) from the current request
// and checks its MD5 signature with the merchant key.
// Billing cannot be had here, so TenPayV3 is a plain stand-in: Unifiedorder only hands out an unpaid prepay id
// (it never marks anything paid), and Refund refuses unless a test in the same process set TenPayV3.AcceptRefunds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;

namespace Senparc.Weixin.TenPay
{
    public enum TenPayV3Type
    {
        JSAPI,
        NATIVE,
        APP,
        MWEB,
    }
}

namespace Senparc.Weixin.TenPay.V3
{
    /// <summary>The fields of a WeChat Pay notification: &lt;xml&gt;&lt;return_code&gt;…&lt;/return_code&gt;…&lt;/xml&gt;.</summary>
    public class ResponseHandler
    {
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <param name="httpContext">The request to read; null means HttpContext.Current.</param>
        public ResponseHandler(HttpContextBase httpContext)
        {
            Stream body;
            if (httpContext != null) body = httpContext.Request.InputStream;
            else body = HttpContext.Current?.Request.InputStream;
            if (body != null) Load(ReadAll(body));
        }

        /// <summary>The element's text, "" when absent.</summary>
        public string GetParameter(string parameter)
        {
            return parameter != null && _parameters.TryGetValue(parameter, out var value) ? value : "";
        }

        /// <summary>All fields, as read.</summary>
        public IDictionary<string, string> GetAllParameters() => new Dictionary<string, string>(_parameters);

        private string _key = "";

        /// <summary>The merchant key (API key) the notification is signed with.</summary>
        public void SetKey(string key)
        {
            _key = key ?? "";
        }

        /// <summary>True when sign is the MD5 signature of the other non-empty fields: k=v in ASCII order joined
        /// by &amp;, then &amp;key= and the merchant key, as upper-case hex.</summary>
        public bool IsTenpaySign()
        {
            var text = string.Join("&", _parameters.Where(p => p.Key != "sign" && p.Value != "")
                .OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value)) + "&key=" + _key;
            using (var md5 = MD5.Create())
                return string.Equals(BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", ""),
                    GetParameter("sign"), StringComparison.OrdinalIgnoreCase);
        }

        private static string ReadAll(Stream stream)
        {
            if (stream.CanSeek) stream.Position = 0;
            var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, leaveOpen: true);
            var text = reader.ReadToEnd();
            if (stream.CanSeek) stream.Position = 0;
            return text;
        }

        private void Load(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return;
            try
            {
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(new StringReader(xml), settings))
                {
                    var root = XDocument.Load(reader).Root;
                    if (root == null) return;
                    foreach (var element in root.Elements())
                        _parameters[element.Name.LocalName] = element.Value;
                }
            }
            catch (XmlException)
            {
                // Not XML: no parameters.
            }
        }
    }

    public class TenPayV3UnifiedorderRequestData
    {
        public TenPayV3UnifiedorderRequestData(string appId, string mchId, string body, string outTradeNo, int totalFee,
            string spbillCreateIp, string notifyUrl, TenPay.TenPayV3Type tradeType, string openid, string key, string nonceStr)
        {
            AppId = appId;
            MchId = mchId;
            Body = body;
            OutTradeNo = outTradeNo;
            TotalFee = totalFee;
            SpbillCreateIP = spbillCreateIp;
            NotifyUrl = notifyUrl;
            TradeType = tradeType;
            OpenId = openid;
            Key = key;
            NonceStr = nonceStr;
        }

        public string AppId { get; }
        public string MchId { get; }
        public string Body { get; }
        public string OutTradeNo { get; }
        /// <summary>In fen (1/100 yuan).</summary>
        public int TotalFee { get; }
        public string SpbillCreateIP { get; }
        public string NotifyUrl { get; }
        public TenPay.TenPayV3Type TradeType { get; }
        public string OpenId { get; }
        public string Key { get; }
        public string NonceStr { get; }
    }

    public class UnifiedorderResult
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string nonce_str { get; set; }
        public string trade_type { get; set; }
        public string prepay_id { get; set; }

        public bool IsReturnCodeSuccess() => return_code == "SUCCESS";

        public bool IsResultCodeSuccess() => result_code == "SUCCESS";
    }

    public class TenPayV3RefundRequestData
    {
        public TenPayV3RefundRequestData(string appId, string mchId, string key, string outTradeNo, string outRefundNo,
            int totalFee, int refundFee, string nonceStr)
        {
            AppId = appId;
            MchId = mchId;
            Key = key;
            OutTradeNo = outTradeNo;
            OutRefundNo = outRefundNo;
            TotalFee = totalFee;
            RefundFee = refundFee;
            NonceStr = nonceStr;
        }

        public string AppId { get; }
        public string MchId { get; }
        public string Key { get; }
        public string OutTradeNo { get; }
        public string OutRefundNo { get; }
        public int TotalFee { get; }
        public int RefundFee { get; }
        public string NonceStr { get; }
    }

    public class RefundResult
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string out_trade_no { get; set; }
        public string out_refund_no { get; set; }
        public string refund_id { get; set; }
        public string refund_fee { get; set; }

        public bool IsResultCodeSuccess() => result_code == "SUCCESS";
    }

    public static class TenPayV3
    {
        /// <summary>Refunds are refused unless a test sets this in its own process.</summary>
        public static bool AcceptRefunds { get; set; }

        /// <summary>Stand-in: checks the order fields and hands out a new unpaid prepay id; nothing is charged,
        /// and no payment notification will follow.</summary>
        public static UnifiedorderResult Unifiedorder(TenPayV3UnifiedorderRequestData data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            var missing = string.IsNullOrEmpty(data.AppId) ? "appid"
                : string.IsNullOrEmpty(data.MchId) ? "mch_id"
                : string.IsNullOrEmpty(data.OutTradeNo) ? "out_trade_no"
                : data.TotalFee <= 0 ? "total_fee"
                : string.IsNullOrEmpty(data.NotifyUrl) ? "notify_url"
                : data.TradeType == TenPay.TenPayV3Type.JSAPI && string.IsNullOrEmpty(data.OpenId) ? "openid"
                : null;
            var result = new UnifiedorderResult
            {
                return_code = "SUCCESS",
                return_msg = "OK",
                appid = data.AppId,
                mch_id = data.MchId,
                nonce_str = TenPayV3Util.GetNoncestr(),
                trade_type = data.TradeType.ToString(),
            };
            if (missing != null)
            {
                result.result_code = "FAIL";
                result.err_code = "PARAM_ERROR";
                result.err_code_des = "missing or invalid " + missing;
                return result;
            }
            result.result_code = "SUCCESS";
            result.prepay_id = "wx" + Guid.NewGuid().ToString("N");
            return result;
        }

        /// <summary>Stand-in: refuses ("FAIL", "refund refused by stand-in") unless AcceptRefunds is set.</summary>
        public static RefundResult Refund(TenPayV3RefundRequestData data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            var result = new RefundResult { out_trade_no = data.OutTradeNo, out_refund_no = data.OutRefundNo };
            if (!AcceptRefunds)
            {
                result.return_code = result.result_code = "FAIL";
                result.return_msg = result.err_code_des = "refund refused by stand-in";
                result.err_code = "REFUSED";
                return result;
            }
            result.return_code = "SUCCESS";
            result.return_msg = "OK";
            if (string.IsNullOrEmpty(data.OutTradeNo) || string.IsNullOrEmpty(data.OutRefundNo)
                || data.RefundFee <= 0 || data.RefundFee > data.TotalFee)
            {
                result.result_code = "FAIL";
                result.err_code = "PARAM_ERROR";
                result.err_code_des = "invalid refund fields";
                return result;
            }
            result.result_code = "SUCCESS";
            result.refund_id = "50" + Guid.NewGuid().ToString("N");
            result.refund_fee = data.RefundFee.ToString();
            return result;
        }
    }

    public static class TenPayV3Util
    {
        /// <summary>A random 32-character nonce.</summary>
        public static string GetNoncestr() => Guid.NewGuid().ToString("N").ToUpperInvariant();

        /// <summary>Seconds since 1970-01-01 UTC, as text.</summary>
        public static string GetTimestamp() => DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
    }
}
