/*
 * Holds the plain HTTP scheme prefix as a shared, writable static string.
 */
namespace TalneTor
{
    public class Constants
    {
        public static string URL_HTTP_PREFIX = "http://";
    }
}
