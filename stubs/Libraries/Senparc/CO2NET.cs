// Stand-in for Senparc.CO2NET (the Senparc WeChat SDK's base: settings and registration), which NuGet does not
// serve here. Only what Global.asax calls: SenparcSetting.BuildFromWebConfig, RegisterService.Start and
// UseSenparcGlobal, which keep the settings in the static Senparc.CO2NET.Config.
using System;
using System.Collections.Generic;
using System.Configuration;
using Senparc.CO2NET.RegisterServices;

namespace Senparc.CO2NET
{
    public class SenparcSetting
    {
        public bool IsDebug { get; set; }

        /// <summary>appSetting "DefaultCacheNamespace" (default "DefaultCache").</summary>
        public string DefaultCacheNamespace { get; set; }

        /// <summary>appSetting "Cache_Redis_Configuration" (empty: in-memory cache).</summary>
        public string CacheRedisConfiguration { get; set; }

        /// <summary>Reads the settings from Web.config appSettings.</summary>
        public static SenparcSetting BuildFromWebConfig(bool isDebug)
        {
            var app = ConfigurationManager.AppSettings;
            return new SenparcSetting
            {
                IsDebug = isDebug,
                DefaultCacheNamespace = string.IsNullOrEmpty(app["DefaultCacheNamespace"]) ? "DefaultCache" : app["DefaultCacheNamespace"],
                CacheRedisConfiguration = app["Cache_Redis_Configuration"] ?? "",
            };
        }
    }

    /// <summary>The settings registered by UseSenparcGlobal.</summary>
    public static class Config
    {
        public static SenparcSetting SenparcSetting { get; set; }

        public static bool IsDebug { get; set; }
    }

    public static class Register
    {
        /// <summary>Makes the started registration's settings the global ones.</summary>
        /// <param name="autoScanExtensionCacheStrategies">Kept for the call shape; this stand-in has no cache strategies.</param>
        /// <param name="extensionCacheStrategiesFunc">Kept for the call shape; called (if given) and its result ignored.</param>
        public static IRegisterService UseSenparcGlobal(this IRegisterService registerService,
            bool autoScanExtensionCacheStrategies = false, Func<IList<object>> extensionCacheStrategiesFunc = null)
        {
            if (registerService == null) throw new ArgumentNullException(nameof(registerService));
            extensionCacheStrategiesFunc?.Invoke();
            Config.SenparcSetting = registerService.SenparcSetting;
            Config.IsDebug = registerService.SenparcSetting?.IsDebug ?? false;
            return registerService;
        }
    }
}

namespace Senparc.CO2NET.RegisterServices
{
    public interface IRegisterService
    {
        SenparcSetting SenparcSetting { get; }
    }

    public class RegisterService : IRegisterService
    {
        private RegisterService(SenparcSetting senparcSetting)
        {
            SenparcSetting = senparcSetting;
        }

        public SenparcSetting SenparcSetting { get; private set; }

        public static RegisterService Start(SenparcSetting senparcSetting)
        {
            return new RegisterService(senparcSetting ?? throw new ArgumentNullException(nameof(senparcSetting)));
        }
    }
}
