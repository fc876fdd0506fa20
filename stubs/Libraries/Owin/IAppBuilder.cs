// Stand-in for Owin.IAppBuilder (the OWIN startup interface, package "Owin"), which NuGet does not serve here.
// Only what a Startup.Configuration(IAppBuilder) needs for the extensions in this folder.
using System.Collections.Generic;

namespace Owin
{
    public interface IAppBuilder
    {
        /// <summary>Free-form values shared by the startup code and the host.</summary>
        IDictionary<string, object> Properties { get; }

        /// <summary>Adds a component to the pipeline. This stand-in host accepts only the components made by
        /// UseOAuthAuthorizationServer and UseJwtBearerAuthentication.</summary>
        IAppBuilder Use(object middleware, params object[] args);
    }
}
