/*
 * Reads appSettings and connectionStrings from the application's config file through
 * ConfigurationManager; an unknown key or name gives null instead of throwing.
 */
using System.Configuration;

namespace Calratec.Framework.Infrastructure.Extension
{
    /// <summary>
    /// 配置读取（Web.config / App.config）
    /// </summary>
    public static class StringExtension
    {
        public static string ValueOfAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        public static string ValueOfConnectionString(string name)
        {
            return ConfigurationManager.ConnectionStrings[name]?.ConnectionString;
        }
    }
}
