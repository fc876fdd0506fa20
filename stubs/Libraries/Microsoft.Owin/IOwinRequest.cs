// Stand-in for Microsoft.Owin.IOwinRequest (Katana), which NuGet does not serve here.
// Here the request is the System.Web request the SystemWeb host is serving.
using System;
using System.Web;

namespace Microsoft.Owin
{
    public interface IOwinRequest
    {
        string Method { get; }
        string Scheme { get; }
        bool IsSecure { get; }
        /// <summary>Path below the application's virtual folder, e.g. "/token".</summary>
        PathString Path { get; }
        QueryString QueryString { get; }
        /// <summary>The absolute request URL.</summary>
        Uri Uri { get; }
        string RemoteIpAddress { get; }
    }

    internal sealed class SystemWebOwinRequest : IOwinRequest
    {
        private readonly HttpRequestBase _request;

        public SystemWebOwinRequest(HttpRequestBase request)
        {
            _request = request ?? throw new ArgumentNullException(nameof(request));
        }

        public string Method => _request.HttpMethod;

        public string Scheme => _request.Url.Scheme;

        public bool IsSecure => _request.IsSecureConnection;

        public PathString Path
        {
            get
            {
                // "~/token" -> "/token"
                var path = (_request.AppRelativeCurrentExecutionFilePath ?? "~/").Substring(1);
                return new PathString(path + (_request.PathInfo ?? ""));
            }
        }

        public QueryString QueryString
        {
            get
            {
                var raw = _request.RawUrl ?? "";
                var q = raw.IndexOf('?');
                return new QueryString(q < 0 ? "" : raw.Substring(q + 1));
            }
        }

        public Uri Uri => _request.Url;

        public string RemoteIpAddress => _request.UserHostAddress;
    }
}
