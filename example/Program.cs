/*
 * Prints whether the machine reports a connection, then downloads the text at the first argument's
 * URL, parses it as a JSON list of software entries and echoes each entry as JSON.
 */
using System;
using System.Collections.Generic;
using WDTeenyInstaller.Helpers;
using WDTeenyInstaller.Model;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine(Checker.HasInternetConnection() ? "connected" : "not connected");
            try
            {
                using (var client = new WebDownload())
                {
                    // A missing argument makes args[0] throw, and malformed JSON yields null so
                    // the foreach throws; the catch below prints either case.
                    var list = client.DownloadString(args[0]).DeserializeJson<List<SoftwareToInstall>>();
                    foreach (var software in list)
                    {
                        Console.WriteLine(software.ToJson());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.GetFullError());
            }
        }
    }
}
