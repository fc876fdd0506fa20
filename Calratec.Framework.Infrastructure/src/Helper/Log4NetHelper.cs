/*
 * Thin log4net wrapper: SetConfig keeps a repository and loads an XML config file into it, and
 * every later write takes its logger from that repository by name. Before SetConfig runs, loggers
 * come from log4net's default repository instead.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;
using log4net.Repository;

namespace Calratec.Framework.Infrastructure.Helper
{
    /// <summary>
    /// log4net 日志
    /// </summary>
    public static class Log4NetHelper
    {
        private static ILoggerRepository _repository;

        public static void SetConfig(ILoggerRepository repository, string configPath)
        {
            _repository = repository;
            XmlConfigurator.Configure(repository, new FileInfo(configPath));
        }

        public static void WriteDebug(Type type, object message)
        {
            GetLogger(type).Debug(message);
        }

        public static void WriteError(Type type, object message)
        {
            GetLogger(type).Error(message);
        }

        private static ILog GetLogger(Type type)
        {
            return _repository == null ? LogManager.GetLogger(type) : LogManager.GetLogger(_repository.Name, type);
        }
    }
}
