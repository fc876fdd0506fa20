/*
 * Runs once at application start: registers Web API routes and filters, sets up log4net, then
 * registers the Senparc CO2NET and Weixin libraries from web.config settings. The Weixin step
 * takes the CO2NET register and setting, so it has to come after them.
 */
using log4net;
using Calratec.Framework.Infrastructure.Helper;
using Senparc.CO2NET;
using Senparc.CO2NET.RegisterServices;
using Senparc.Weixin.Entities;
using System.Web.Http;

namespace Calratec.Framework.WebApi
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // Routes are configured before filters, each through GlobalConfiguration.Configure.
            GlobalConfiguration.Configure(WebApiConfig.Register);
            GlobalConfiguration.Configure(FilterConfig.Configure);

            // A log4net repository named Calratec is created and pointed at log4net.config in the
            // site root.
            var rep = LogManager.CreateRepository("Calratec");
            Log4NetHelper.SetConfig(rep, Server.MapPath("~") + "log4net.config");

            #region  微信注册

            //Senparc.CO2NET 全局注册
            bool isGLobalDebug = false;//全局Debug模式
            var senparcSetting = SenparcSetting.BuildFromWebConfig(isGLobalDebug);
            var register = RegisterService
                                .Start(senparcSetting)
                                .UseSenparcGlobal(false, null);

            //Senparc.Weixin 注册（必须）
            bool isWeixinGLobalDebug = false;//Weixin全局Debug模式
            var senparcWeixinSetting = SenparcWeixinSetting.BuildFromWebConfig(isWeixinGLobalDebug);
            Senparc.Weixin.WeixinRegister.UseSenparcWeixin(register, senparcWeixinSetting, senparcSetting);

            #endregion
        }
    }
}
