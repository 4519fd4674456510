/*
 * Enables attribute routing, so each controller's Route attributes define its URLs.
 */
using System.Web.Http;

namespace RestApi
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
        }
    }
}
