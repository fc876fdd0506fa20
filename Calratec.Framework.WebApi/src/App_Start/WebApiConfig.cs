/*
 * Routes Web API requests by controller and action name with an optional id, and replaces all
 * default formatters with one JSON formatter.
 */
using Newtonsoft.Json.Serialization;
using System.Net.Http.Formatting;
using System.Web.Http;

namespace Calratec.Framework.WebApi
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
            // Clearing drops the default XML formatter, so JSON is the only body format the API
            // reads or writes.
            config.Formatters.Clear();
            // 实体带[Serializable]，按属性名而不是字段名读取请求体
            config.Formatters.Add(new JsonMediaTypeFormatter { SerializerSettings = { ContractResolver = new DefaultContractResolver() } });
        }
    }
}
