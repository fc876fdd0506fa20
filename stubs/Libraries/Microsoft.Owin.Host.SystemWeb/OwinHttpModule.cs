// Stand-in for Microsoft.Owin.Host.SystemWeb (Katana's host under System.Web/IIS), which NuGet does not serve here.
// Register it in Web.config (<system.web><httpModules> for Mono/classic, <system.webServer><modules> for IIS integrated).
// On first Init it finds the startup class (appSetting "owin:appStartup", else the assembly-level [OwinStartup])
// and calls its Configuration(IAppBuilder). Per request, in AuthenticateRequest, it runs the registered components in
// order (token endpoint, bearer authentication); in PostAuthenticateRequest it puts the bearer principal back if
// another module replaced it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Compilation;
using Microsoft.Owin.Security.Jwt;
using Owin;

namespace Microsoft.Owin.Host.SystemWeb
{
    public sealed class OwinHttpModule : IHttpModule
    {
        private static readonly Lazy<SystemWebAppBuilder> App =
            new Lazy<SystemWebAppBuilder>(BuildApp, LazyThreadSafetyMode.ExecutionAndPublication);

        public void Init(HttpApplication application)
        {
            var app = App.Value;
            application.AuthenticateRequest += (sender, e) =>
            {
                var httpApplication = (HttpApplication)sender;
                var context = new HttpContextWrapper(httpApplication.Context);
                foreach (var component in app.Components)
                {
                    if (component.Invoke(context))
                    {
                        httpApplication.CompleteRequest();
                        return;
                    }
                }
            };
            application.PostAuthenticateRequest += (sender, e) =>
            {
                var context = ((HttpApplication)sender).Context;
                if (context.Items[JwtBearerAuthenticationMiddleware.PrincipalItemKey] is System.Security.Principal.IPrincipal principal
                    && !ReferenceEquals(context.User, principal))
                {
                    context.User = principal;
                    Thread.CurrentPrincipal = principal;
                }
            };
        }

        public void Dispose()
        {
        }

        private static SystemWebAppBuilder BuildApp()
        {
            var startupType = FindStartupType();
            var configuration = startupType.GetMethod("Configuration",
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, new[] { typeof(IAppBuilder) }, null);
            if (configuration == null)
                throw new InvalidOperationException($"The OWIN startup class {startupType.FullName} has no public Configuration(IAppBuilder) method.");
            var instance = configuration.IsStatic ? null : Activator.CreateInstance(startupType);
            var builder = new SystemWebAppBuilder();
            try
            {
                configuration.Invoke(instance, new object[] { builder });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return builder;
        }

        private static Type FindStartupType()
        {
            var assemblies = LoadedAssemblies();
            var configured = ConfigurationManager.AppSettings["owin:appStartup"];
            if (!string.IsNullOrWhiteSpace(configured))
            {
                var type = Type.GetType(configured.Trim(), false)
                           ?? assemblies.Select(a => a.GetType(configured.Trim(), false)).FirstOrDefault(t => t != null);
                return type ?? throw new InvalidOperationException($"appSetting owin:appStartup names type '{configured}', which was not found.");
            }

            var found = assemblies
                .SelectMany(a => SafeAttributes(a))
                .Select(attribute => attribute.StartupType)
                .Distinct()
                .ToList();
            if (found.Count == 1) return found[0];
            // When no assembly carries [OwinStartup], this stub throws; Katana's own loader would
            // next look for a class named Startup by naming convention.
            if (found.Count == 0)
                throw new InvalidOperationException("No assembly carries [assembly: OwinStartup(typeof(...))] and appSetting owin:appStartup is not set.");
            throw new InvalidOperationException("Several [assembly: OwinStartup] attributes were found ("
                + string.Join(", ", found.Select(t => t.FullName)) + "); set appSetting owin:appStartup to choose one.");
        }

        private static List<Assembly> LoadedAssemblies()
        {
            var result = new List<Assembly>();
            try
            {
                // Loads the site's bin/ assemblies (not all of them are loaded when the first module starts).
                result.AddRange(BuildManager.GetReferencedAssemblies().Cast<Assembly>());
            }
            catch (Exception)
            {
                // Not under ASP.NET hosting: the assemblies already loaded are all there is.
            }
            result.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            return result.Distinct().ToList();
        }

        private static IEnumerable<OwinStartupAttribute> SafeAttributes(Assembly assembly)
        {
            try
            {
                return assembly.GetCustomAttributes(typeof(OwinStartupAttribute), false).Cast<OwinStartupAttribute>().ToList();
            }
            catch (Exception)
            {
                return Enumerable.Empty<OwinStartupAttribute>();
            }
        }
    }

    internal sealed class SystemWebAppBuilder : IAppBuilder
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public List<StandInMiddleware> Components { get; } = new List<StandInMiddleware>();

        public IAppBuilder Use(object middleware, params object[] args)
        {
            if (middleware is StandInMiddleware component)
            {
                Components.Add(component);
                return this;
            }
            // Katana's app builder accepts any middleware type; this stub's builder keeps only its
            // own StandInMiddleware components and throws NotSupportedException for anything else,
            // so other Use calls in a startup class fail at the first Init.
            throw new NotSupportedException("This stand-in OWIN host runs only UseOAuthAuthorizationServer and "
                + "UseJwtBearerAuthentication; it cannot run " + (middleware?.GetType().FullName ?? "null") + ".");
        }
    }
}
