/*
 * Reads ConnectionString and FilesRoot from appSettings on each access. A missing key yields null.
 */
using System.Configuration;

namespace TCS.WS.Helpers
{
    public class CMDCFGConfiguration
    {
        public static string ConnectionString => ConfigurationManager.AppSettings["ConnectionString"];

        public static string FilesRoot => ConfigurationManager.AppSettings["FilesRoot"];
    }
}
