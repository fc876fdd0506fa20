// Stand-in for System.Web.Http.Cors.EnableCorsAttribute (package Microsoft.AspNet.WebApi.Cors), which NuGet does
// not serve here. A Web API action filter on its own: it adds Access-Control-Allow-Origin/-Headers/-Methods to the
// action's answer for an allowed Origin. It does not answer OPTIONS preflight requests (that needs a message handler,
// which the real package's config.EnableCors() registers and this stand-in does not have).
using System;
using System.Linq;
using System.Web.Http.Filters;

namespace System.Web.Http.Cors
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class EnableCorsAttribute : ActionFilterAttribute
    {
        private readonly string[] _origins;

        /// <param name="origins">"*" or a comma-separated list of origins such as "https://a.example".</param>
        /// <param name="headers">"*" or a comma-separated list of request headers.</param>
        /// <param name="methods">"*" or a comma-separated list of methods.</param>
        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            if (string.IsNullOrWhiteSpace(origins)) throw new ArgumentException("origins must not be empty", nameof(origins));
            _origins = origins.Split(',').Select(o => o.Trim().TrimEnd('/')).Where(o => o.Length > 0).ToArray();
            Headers = string.IsNullOrWhiteSpace(headers) ? null : headers.Trim();
            Methods = string.IsNullOrWhiteSpace(methods) ? null : methods.Trim();
        }

        public string Headers { get; }

        public string Methods { get; }

        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            var response = actionExecutedContext.Response;
            if (response == null) return;
            var request = actionExecutedContext.Request;
            var origin = request.Headers.TryGetValues("Origin", out var values) ? values.FirstOrDefault() : null;

            string allowOrigin;
            if (_origins.Contains("*")) allowOrigin = "*";
            else if (origin != null && _origins.Contains(origin.TrimEnd('/'), StringComparer.OrdinalIgnoreCase)) allowOrigin = origin;
            else return;

            Set(response, "Access-Control-Allow-Origin", allowOrigin);
            if (allowOrigin != "*") Set(response, "Vary", "Origin");
            if (Headers != null) Set(response, "Access-Control-Allow-Headers", Headers);
            if (Methods != null) Set(response, "Access-Control-Allow-Methods", Methods);
        }

        private static void Set(System.Net.Http.HttpResponseMessage response, string name, string value)
        {
            response.Headers.Remove(name);
            response.Headers.TryAddWithoutValidation(name, value);
        }
    }
}
