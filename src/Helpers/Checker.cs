/*
 * Reports network availability by asking Windows for its internet connection state through a
 * native call. Two private probes instead ping a fixed host or open a fixed URL. Every check turns
 * any exception into false rather than throwing.
 */
using System.Web;
using System.Web.Script.Serialization;
using System.Net;
using WDTeenyInstaller.Model;

namespace WDTeenyInstaller.Helpers
{
    public class Checker
    {
        static public bool HasInternetConnection()
        {
            return GetConnectedState();
        }

        public static bool GetConnectedState()
        {
            try
            {
                // Receives connection flags from the native call, but only its boolean result is
                // used.
                int description;
                return NativeMethods.InternetGetConnectedState(out description, 0);
            }
            catch
            {
                // Any exception from the native call is reported as no connection.
                return false;
            }
        }

        private static bool CanPingGoogle()
        {
            try
            {
                var ping = new System.Net.NetworkInformation.Ping();
                var result = ping.Send("www.google.com");
                // Only a reply with status Success counts, so a timeout or unreachable host yields
                // false.
                return result != null && result.Status == System.Net.NetworkInformation.IPStatus.Success;
            }
            catch
            {
                return false;
            }
        }

        private static bool CanReadGoogle()
        {
            try
            {

                using (var client = new WebClient())
                {
                    using (var stream = client.OpenRead("http://clients3.google.com/generate_204"))
                    {
                        // Just opening is enough, no need to read the content
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
