// Stand-in for Senparc.Weixin (the Senparc WeChat SDK's core: settings, registration, return codes), which NuGet
// does not serve here. SenparcWeixinSetting.BuildFromWebConfig reads plainly named appSettings;
// WeixinRegister.UseSenparcWeixin keeps the settings in the static Senparc.Weixin.Config.
using System;
using System.Configuration;
using Senparc.CO2NET;
using Senparc.CO2NET.RegisterServices;
using Senparc.Weixin.Entities;

namespace Senparc.Weixin.Entities
{
    public class SenparcWeixinSetting
    {
        public bool IsDebug { get; set; }

        /// <summary>appSettings WeixinToken, WeixinEncodingAESKey, WeixinAppId, WeixinAppSecret (official account).</summary>
        public string Token { get; set; }
        public string EncodingAESKey { get; set; }
        public string WeixinAppId { get; set; }
        public string WeixinAppSecret { get; set; }

        /// <summary>appSettings TenPayV3_AppId, TenPayV3_AppSecret, TenPayV3_MchId, TenPayV3_Key, TenPayV3_TenpayNotify (WeChat Pay).</summary>
        public string TenPayV3_AppId { get; set; }
        public string TenPayV3_AppSecret { get; set; }
        public string TenPayV3_MchId { get; set; }
        public string TenPayV3_Key { get; set; }
        public string TenPayV3_TenpayNotify { get; set; }

        /// <summary>appSettings WxOpenAppId, WxOpenAppSecret (mini program).</summary>
        public string WxOpenAppId { get; set; }
        public string WxOpenAppSecret { get; set; }

        public static SenparcWeixinSetting BuildFromWebConfig(bool isDebug)
        {
            var app = ConfigurationManager.AppSettings;
            return new SenparcWeixinSetting
            {
                IsDebug = isDebug,
                Token = app["WeixinToken"],
                EncodingAESKey = app["WeixinEncodingAESKey"],
                WeixinAppId = app["WeixinAppId"],
                WeixinAppSecret = app["WeixinAppSecret"],
                TenPayV3_AppId = app["TenPayV3_AppId"],
                TenPayV3_AppSecret = app["TenPayV3_AppSecret"],
                TenPayV3_MchId = app["TenPayV3_MchId"],
                TenPayV3_Key = app["TenPayV3_Key"],
                TenPayV3_TenpayNotify = app["TenPayV3_TenpayNotify"],
                WxOpenAppId = app["WxOpenAppId"],
                WxOpenAppSecret = app["WxOpenAppSecret"],
            };
        }
    }
}

namespace Senparc.Weixin
{
    /// <summary>The settings registered by WeixinRegister.UseSenparcWeixin.</summary>
    public static class Config
    {
        public static SenparcWeixinSetting SenparcWeixinSetting { get; set; }

        public static SenparcSetting SenparcSetting { get; set; }

        public static bool IsDebug { get; set; }
    }

    public static class WeixinRegister
    {
        public static IRegisterService UseSenparcWeixin(this IRegisterService registerService,
            SenparcWeixinSetting senparcWeixinSetting, SenparcSetting senparcSetting = null)
        {
            if (registerService == null) throw new ArgumentNullException(nameof(registerService));
            Config.SenparcWeixinSetting = senparcWeixinSetting ?? throw new ArgumentNullException(nameof(senparcWeixinSetting));
            Config.SenparcSetting = senparcSetting ?? registerService.SenparcSetting;
            Config.IsDebug = senparcWeixinSetting.IsDebug;
            return registerService;
        }
    }

    /// <summary>WeChat API result codes; ToString() gives the member name, and 请求成功 (0) means success.</summary>
    public enum ReturnCode
    {
        系统繁忙 = -1,
        请求成功 = 0,
        不合法的oauth_code = 40029,
        不合法的access_token = 40014,
    }
}
