/*
 * Picks a client IP for the current HTTP request, falling back from forwarding header to remote
 * address to host address.
 */
using System.Web;

namespace Calratec.Framework.WebApi.App_Class
{
    public class Common
    {
        public static string GetIP()
        {
            // The header value is returned as sent, so a comma-separated proxy chain comes back
            // whole.
            string userIP = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(userIP))
            {
                userIP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }
            if (string.IsNullOrEmpty(userIP) || userIP == "::1")
            {
                userIP = HttpContext.Current.Request.UserHostAddress;
            }

            // IPv6 loopback ::1 or no value at all is reported as 127.0.0.1.
            if ((string.IsNullOrEmpty(userIP)) || userIP == "::1")
            {
                return "127.0.0.1";
            }
            else
            {
                return userIP;
            }
        }
    }
}
