// Part of the stand-in for Microsoft.Owin.Host.SystemWeb (Katana), which NuGet does not serve here:
// the shape of the pipeline components this host runs (one per Use* extension), in registration order.
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Microsoft.Owin.Host.SystemWeb
{
    internal abstract class StandInMiddleware
    {
        /// <summary>Runs during AuthenticateRequest. Returns true when it has written the whole answer
        /// (the host then ends the request).</summary>
        public abstract bool Invoke(HttpContextBase context);

        /// <summary>Waits for provider code without the ASP.NET synchronization context, so that awaits inside it
        /// cannot deadlock on the blocked request thread.</summary>
        internal static T RunSync<T>(System.Func<Task<T>> work)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return work().GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
