/*
 * Sends a random six-digit verification code by SMS: it builds a query string from appSettings and
 * the phone number, sends it as an HTTP GET with WebClient to the configured URL, and copies the
 * JSON answer's Code and Message into an SmsResult along with the code. Any exception, from the
 * request or from parsing the answer, is logged through Log4NetHelper and returned as Code "Error"
 * with no Info.
 */
using System;
using System.Net;
using Calratec.Framework.Infrastructure.Extension;
using Newtonsoft.Json.Linq;

namespace Calratec.Framework.Infrastructure.Helper
{
    /// <summary>
    /// 阿里云短信：生成6位验证码并发送
    /// </summary>
    public static class AliYunSMSS
    {
        /// <summary>
        /// Shared by all calls; System.Random is not thread-safe, hence the lock around Next.
        /// </summary>
        private static readonly Random Random = new Random();

        /// <summary>
        /// 发送验证码；Code 为短信服务的应答码（"OK" 为成功），Info 为发送的验证码
        /// </summary>
        public static SmsResult SendSMSS(string tel)
        {
            string code;
            // The upper bound is exclusive, so the code lies in 100000 to 999999: always six
            // digits, never a leading zero.
            lock (Random) code = Random.Next(100000, 1000000).ToString();
            try
            {
                using (var client = new WebClient())
                {
                    client.QueryString["Action"] = "SendSms";
                    client.QueryString["PhoneNumbers"] = tel ?? "";
                    client.QueryString["SignName"] = StringExtension.ValueOfAppSetting("AliYunSmsSignName");
                    client.QueryString["TemplateCode"] = StringExtension.ValueOfAppSetting("AliYunSmsTemplateCode");
                    client.QueryString["TemplateParam"] = new JObject { ["code"] = code }.ToString();
                    client.QueryString["AccessKeyId"] = StringExtension.ValueOfAppSetting("AliYunSmsAccessKeyId");
                    var answer = JObject.Parse(client.DownloadString(StringExtension.ValueOfAppSetting("AliYunSmsUrl")));
                    return new SmsResult { Code = (string)answer["Code"], Message = (string)answer["Message"], Info = code };
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteError(typeof(AliYunSMSS), ex);
                return new SmsResult { Code = "Error", Message = ex.Message };
            }
        }
    }

    public class SmsResult
    {
        public string Code { get; set; }
        public string Message { get; set; }
        public string Info { get; set; }
    }
}
