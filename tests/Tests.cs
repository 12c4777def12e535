/*
 * xUnit tests covering JSON writing and parsing, exception-chain text, the connectivity check,
 * timed downloads, the culture-aware case converter and the log queue. Each test builds its own
 * objects, so no test relies on another's state. The download test serves requests from a local
 * HTTP listener on a free loopback port.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using WDTeenyInstaller.Helpers;
using WDTeenyInstaller.Model;
using Xunit;

namespace Tests
{
    public class Tests
    {
        [Fact]
        public void ToJsonLeavesOutNullPropertiesAndGivesEmptyOnError()
        {
            // Null properties are dropped, so only time and message appear.
            Assert.Equal("{\"time\":\"t\",\"message\":\"m\"}", new LogMessage { time = "t", message = "m" }.ToJson());
            // A dictionary that contains itself cannot be serialised, and ToJson returns an empty
            // string instead of throwing.
            var loop = new Dictionary<string, object>();
            loop["self"] = loop;
            Assert.Equal("", loop.ToJson());
        }

        [Fact]
        public void DeserializeJsonReadsModelsAndGivesDefaultWhenMalformed()
        {
            // The two objects carry different subsets of fields, and the asserts check that each
            // present key lands in its matching property, with isActive kept as a string.
            var list = "[{\"winurl\":\"w1\",\"appName\":\"One\",\"isActive\":\"true\"},{\"macurl\":\"m2\",\"appShortName\":\"two\",\"commandLineArgs\":\"/S\"}]"
                .DeserializeJson<List<SoftwareToInstall>>();
            Assert.Equal(2, list.Count);
            Assert.Equal("w1", list[0].winurl);
            Assert.Equal("One", list[0].appName);
            Assert.Equal("true", list[0].isActive);
            Assert.Equal("m2", list[1].macurl);
            Assert.Equal("two", list[1].appShortName);
            Assert.Equal("/S", list[1].commandLineArgs);
            Assert.Equal("1.2.3", "{\"version\":\"1.2.3\"}".DeserializeJson<softwareVersion>().version);
            // Truncated JSON gives the type's default, null for a list, rather than an exception.
            Assert.Null("[{\"winurl\":".DeserializeJson<List<SoftwareToInstall>>());
        }

        [Fact]
        public void GetFullErrorJoinsTheChainOutermostFirst()
        {
            var ex = new Exception("outer", new InvalidOperationException("inner"));
            // Messages run from outer to inner, and each one is followed by a newline, including
            // the last.
            Assert.Equal("outer" + Environment.NewLine + "inner" + Environment.NewLine, ex.GetFullError());
            // A null exception gives an empty string; the call works on null because GetFullError
            // is an extension method.
            Assert.Equal("", ((Exception)null).GetFullError());
        }

        [Fact]
        public void HasInternetConnectionSeesTheMachinesInterface()
        {
            // The test asserts true, so it expects the test machine to report a connection.
            Assert.True(Checker.HasInternetConnection());
        }

        [Fact]
        public void WebDownloadFetchesAndTimesOut()
        {
            // Binding to port 0 lets the system choose a free port, and stopping at once frees it
            // for HttpListener to claim.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var prefix = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                // Answers a single request; closing the response ends the stream so the client
                // returns.
                listener.GetContextAsync().ContinueWith(t =>
                {
                    var body = Encoding.UTF8.GetBytes("served");
                    t.Result.Response.OutputStream.Write(body, 0, body.Length);
                    t.Result.Response.Close();
                });
                Assert.Equal("served", new WebDownload().DownloadString(prefix));
                // Accepts the next request but never answers it, so the WebDownload built with 200
                // must time out and throw a WebException with status Timeout.
                listener.GetContextAsync();
                var error = Assert.Throws<WebException>(() => new WebDownload(200).DownloadString(prefix + "never"));
                Assert.Equal(WebExceptionStatus.Timeout, error.Status);
            }
        }

        [Fact]
        public void CaseConverterUpperCasesInTheGivenCulture()
        {
            var converter = new CaseConverter();
            // Turkish maps i to dotted İ while the invariant culture gives I, so the converter
            // must use its culture argument.
            Assert.Equal("İSTANBUL", converter.Convert("istanbul", typeof(string), null, new CultureInfo("tr-TR")));
            Assert.Equal("ISTANBUL", converter.Convert("istanbul", typeof(string), null, CultureInfo.InvariantCulture));
            // Non-string values pass through unchanged.
            Assert.Equal(5, converter.Convert(5, typeof(string), null, CultureInfo.InvariantCulture));
            // ConvertBack returns its input untouched.
            Assert.Equal("istanbul", converter.ConvertBack("istanbul", typeof(string), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void LogQueueTellsOfAdditionsAndDeletesOneCopyAnEntry()
        {
            var queue = new LogQueue();
            var added = 0;
            // Added fires once per Add, duplicates included.
            queue.Added += (sender, e) => added++;
            queue.Add("a");
            queue.Add("a");
            queue.Add("b");
            Assert.Equal(3, added);
            // GetAllItems returns a separate list, so clearing it leaves the queue's three
            // entries.
            var copy = queue.GetAllItems();
            copy.Clear();
            Assert.Equal(3, queue.Count);
            // Removes one occurrence of each listed entry, one of the two a's and the b, which
            // leaves a single a.
            queue.DeleteItems(new[] { "a", "b" });
            Assert.Equal(new List<string> { "a" }, queue.GetAllItems());
            Assert.Equal(1, queue.Count);
        }
    }
}
