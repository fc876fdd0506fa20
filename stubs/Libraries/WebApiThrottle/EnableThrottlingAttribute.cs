// Stand-in for WebApiThrottle.EnableThrottlingAttribute (package WebApiThrottle), which NuGet does not serve here.
// A Web API action filter on its own (no ThrottlingFilter/Handler to register): counts the calls of each client
// (IP) to each action in fixed windows of one second/minute/hour/day, in memory, and answers
// 429 Too Many Requests once a limit (0 = none) is passed.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Newtonsoft.Json;

namespace WebApiThrottle
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class EnableThrottlingAttribute : ActionFilterAttribute
    {
        private const int TooManyRequests = 429;

        private static readonly ConcurrentDictionary<string, Window> Windows = new ConcurrentDictionary<string, Window>();

        /// <summary>
        /// There is no per-week limit here, unlike WebApiThrottle's attribute, which also has
        /// PerWeek.
        /// </summary>
        public long PerSecond { get; set; }
        public long PerMinute { get; set; }
        public long PerHour { get; set; }
        public long PerDay { get; set; }

        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var client = ClientIp(actionContext.Request);
            var action = actionContext.ActionDescriptor.ControllerDescriptor.ControllerName + "/"
                         + actionContext.ActionDescriptor.ActionName;
            var now = DateTime.UtcNow.Ticks;

            // The call counts in every period (refused calls too); the shortest passed limit answers.
            var results = new[]
            {
                Count(client, action, "second", TimeSpan.TicksPerSecond, PerSecond, now),
                Count(client, action, "minute", TimeSpan.TicksPerMinute, PerMinute, now),
                Count(client, action, "hour", TimeSpan.TicksPerHour, PerHour, now),
                Count(client, action, "day", TimeSpan.TicksPerDay, PerDay, now),
            };
            var refused = results.FirstOrDefault(r => r != null);
            if (refused != null)
            {
                var response = new HttpResponseMessage((HttpStatusCode)TooManyRequests)
                {
                    Content = new StringContent(JsonConvert.SerializeObject(new { Message = refused.Value.Message }),
                        Encoding.UTF8, "application/json"),
                };
                response.Headers.Add("Retry-After", refused.Value.RetryAfterSeconds.ToString());
                actionContext.Response = response;
                return;
            }

            if (Windows.Count > 50000) Prune(now);
        }

        private static (string Message, long RetryAfterSeconds)? Count(string client, string action, string period,
            long periodTicks, long limit, long now)
        {
            if (limit <= 0) return null;
            // Each window is a whole multiple of the period counted from DateTime's zero tick, so
            // a minute limit resets on every clock minute. The counter in WebApiThrottle starts
            // its period at the client's first call instead.
            var index = now / periodTicks;
            var window = Windows.GetOrAdd(client + "|" + action + "|" + period, _ => new Window(periodTicks));
            long count;
            lock (window)
            {
                if (window.Index != index)
                {
                    window.Index = index;
                    window.Count = 0;
                }
                count = ++window.Count;
            }
            if (count <= limit) return null;
            var retryAfter = Math.Max(1, ((index + 1) * periodTicks - now + TimeSpan.TicksPerSecond - 1) / TimeSpan.TicksPerSecond);
            return ($"Too many requests: at most {limit} per {period} for this action.", retryAfter);
        }

        private static void Prune(long now)
        {
            foreach (var pair in Windows.ToArray())
            {
                var w = pair.Value;
                if (w.Index < now / w.PeriodTicks) Windows.TryRemove(pair.Key, out _);
            }
        }

        /// <summary>The caller's IP: the direct peer, or the X-Real-IP/X-Forwarded-For a local reverse proxy set.</summary>
        private static string ClientIp(HttpRequestMessage request)
        {
            var http = request.Properties.TryGetValue("MS_HttpContext", out var value) ? value as HttpContextBase : null;
            var peer = http?.Request.UserHostAddress;
            if (http != null && IsLoopback(peer))
            {
                var real = http.Request.Headers["X-Real-IP"];
                if (!string.IsNullOrWhiteSpace(real)) return real.Trim();
                var forwarded = http.Request.Headers["X-Forwarded-For"];
                if (!string.IsNullOrWhiteSpace(forwarded)) return forwarded.Split(',')[0].Trim();
            }
            return string.IsNullOrEmpty(peer) ? "unknown" : peer;
        }

        private static bool IsLoopback(string ip) =>
            !string.IsNullOrEmpty(ip) && IPAddress.TryParse(ip, out var address) && IPAddress.IsLoopback(address);

        private sealed class Window
        {
            public Window(long periodTicks)
            {
                PeriodTicks = periodTicks;
            }

            public long PeriodTicks { get; }
            public long Index;
            public long Count;
        }
    }
}
