/*
 * Test fixture that starts the repository's start script with bash and polls Service.asmx once a
 * second until it answers with success. It gives up after 180 waits or as soon as the script
 * exits. Dispose kills the script's whole process tree, which stops the site it started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace Silverlight.Web.Tests
{
    /// <summary>
    /// Brings the site up through the start script, and takes it down after the tests.
    /// </summary>
    public class Site : IDisposable
    {
        /// <summary>
        /// Four levels above the test build output is taken as the repository root.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));

        /// <summary>
        /// The WEB_PORT environment variable overrides the default port 8080.
        /// </summary>
        public static readonly Uri Url = new Uri("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WEB_PORT") ?? "8080") + "/");

        private readonly Process start = Process.Start("bash", Path.Combine(Root, "start"));

        public Site()
        {
            using HttpClient client = new HttpClient();
            for (int second = 0; !Answers(client); second++)
            {
                if (second == 180 || start.HasExited)
                {
                    // A constructor that throws leaves no fixture for anyone to dispose, so the
                    // script is killed here.
                    Dispose();
                    throw new TimeoutException("The site did not start.");
                }
                Thread.Sleep(1000);
            }
        }

        private static bool Answers(HttpClient client)
        {
            try
            {
                return client.GetAsync(new Uri(Url, "Service.asmx")).Result.IsSuccessStatusCode;
            }
            catch (AggregateException)
            {
                // Refused connections while the site is still starting arrive from Result wrapped
                // in AggregateException.
                return false;
            }
        }

        public void Dispose()
        {
            start.Kill(true);
        }
    }
}
