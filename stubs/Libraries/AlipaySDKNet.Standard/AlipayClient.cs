// Stand-in for AlipaySDKNet.Standard (Alipay's SDK), which NuGet does not serve here. Billing cannot be had here,
// so this is a plain stand-in: AppPay only builds the (unsigned) order string an app would hand to the Alipay app
// and never marks anything paid; Refund refuses unless a test in the same process set AlipayClient.AcceptRefunds.
// AlipaySignature really checks a notification's RSA signature with Alipay's public key (through BouncyCastle).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Org.BouncyCastle.Security;

namespace AlipaySDKNet.Standard
{
    public class AlipayResponse
    {
        public bool IsError { get; set; }
        public string Code { get; set; }
        public string Msg { get; set; }
        /// <summary>The answer as JSON text.</summary>
        public string Body { get; set; }
    }

    public static class AlipaySignature
    {
        /// <summary>True when the fields' sign is the RSA signature (RSA2: SHA256withRSA, else SHA1withRSA) of the other
        /// non-empty fields but sign_type, as k=v in ASCII order joined by &amp;; publicKey is Alipay's, base64 DER.</summary>
        public static bool RSACheckV1(IDictionary<string, string> parameters, string publicKey, string charset, string signType)
        {
            if (parameters == null || !parameters.TryGetValue("sign", out var sign) || string.IsNullOrEmpty(sign) || string.IsNullOrEmpty(publicKey))
                return false;
            var content = Encoding.GetEncoding(charset).GetBytes(string.Join("&", parameters
                .Where(p => p.Key != "sign" && p.Key != "sign_type" && !string.IsNullOrEmpty(p.Value))
                .OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value)));
            try
            {
                var signer = SignerUtilities.GetSigner(signType == "RSA2" ? "SHA256withRSA" : "SHA1withRSA");
                signer.Init(false, PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey)));
                signer.BlockUpdate(content, 0, content.Length);
                return signer.VerifySignature(Convert.FromBase64String(sign));
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }

    public class AlipayClient
    {
        /// <summary>Refunds are refused unless a test sets this in its own process.</summary>
        public static bool AcceptRefunds { get; set; }

        public AlipayClient(string gateway, string appId, string privateKey)
        {
            Gateway = gateway;
            AppId = appId;
            PrivateKey = privateKey;
        }

        public string Gateway { get; }
        public string AppId { get; }
        public string PrivateKey { get; }

        /// <summary>The order string for the Alipay app (url-encoded fields, not signed by this stand-in).</summary>
        public string AppPay(string outTradeNo, string subject, string totalAmount, string notifyUrl)
        {
            if (string.IsNullOrEmpty(outTradeNo)) throw new ArgumentException("outTradeNo is empty", nameof(outTradeNo));
            var amount = ParseAmount(totalAmount, nameof(totalAmount));
            var biz = JsonConvert.SerializeObject(new
            {
                out_trade_no = outTradeNo,
                subject = subject ?? "",
                total_amount = amount.ToString("0.00", CultureInfo.InvariantCulture),
                product_code = "QUICK_MSECURITY_PAY",
            });
            var fields = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["app_id"] = AppId ?? "",
                ["method"] = "alipay.trade.app.pay",
                ["format"] = "JSON",
                ["charset"] = "utf-8",
                ["sign_type"] = "RSA2",
                ["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                ["version"] = "1.0",
                ["notify_url"] = notifyUrl ?? "",
                ["biz_content"] = biz,
            };
            return string.Join("&", fields.Select(f => f.Key + "=" + Uri.EscapeDataString(f.Value)));
        }

        /// <summary>Stand-in: refuses (IsError, Code "40004") unless AcceptRefunds is set.</summary>
        public AlipayResponse Refund(string outTradeNo, string refundAmount, string reason)
        {
            if (!AcceptRefunds)
                return Answer(true, "40004", "refund refused by stand-in", outTradeNo, refundAmount);
            if (string.IsNullOrEmpty(outTradeNo) || !decimal.TryParse(refundAmount, NumberStyles.Number,
                    CultureInfo.InvariantCulture, out var amount) || amount <= 0)
                return Answer(true, "40002", "invalid refund fields", outTradeNo, refundAmount);
            return Answer(false, "10000", "Success", outTradeNo, amount.ToString("0.00", CultureInfo.InvariantCulture));
        }

        private static AlipayResponse Answer(bool isError, string code, string msg, string outTradeNo, string refundAmount)
        {
            return new AlipayResponse
            {
                IsError = isError,
                Code = code,
                Msg = msg,
                Body = JsonConvert.SerializeObject(new
                {
                    alipay_trade_refund_response = new { code, msg, out_trade_no = outTradeNo, refund_fee = refundAmount },
                }),
            };
        }

        private static decimal ParseAmount(string text, string name)
        {
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
                throw new ArgumentException("amount must be a positive number such as 12.50", name);
            return amount;
        }
    }
}
