using System.Web.Http;

namespace Calratec.Framework.WebApi
{
    public static class FilterConfig
    {
        /// <summary>
        /// 除 [AllowAnonymous] 外都要 bearer token
        /// </summary>
        public static void Configure(HttpConfiguration config)
        {
            config.Filters.Add(new AuthorizeAttribute());
        }
    }
}
