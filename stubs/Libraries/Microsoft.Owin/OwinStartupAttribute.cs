// Stand-in for Microsoft.Owin.OwinStartupAttribute (Katana), which NuGet does not serve here.
// [assembly: OwinStartup(typeof(Startup))] names the class whose Configuration(IAppBuilder) the host calls.
using System;

namespace Microsoft.Owin
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class OwinStartupAttribute : Attribute
    {
        public OwinStartupAttribute(Type startupType)
        {
            StartupType = startupType ?? throw new ArgumentNullException(nameof(startupType));
        }

        public Type StartupType { get; }
    }
}
