/*
 * Plain data holder for one log entry with all fields stored as strings, whose lower-case names
 * become the keys when it is serialized to JSON.
 */
using System.Web.Script.Serialization;
using WDTeenyInstaller.Model;

namespace WDTeenyInstaller.Helpers
{
    public class LogMessage
    {
        public string time { get; set; }
        public string ci { get; set; }
        public string message { get; set; }
        public string trace { get; set; }
        public string file { get; set; }
        public string fn { get; set; }
        public string line { get; set; }
    }
}
