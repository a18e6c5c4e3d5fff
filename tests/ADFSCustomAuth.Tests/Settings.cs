using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// Statics caches its addresses for the process and the settings files are shared: no parallel tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ADFSCustomAuth.Tests
{
    static class Settings
    {
        /// <summary>
        /// Writes a settings file where ConfigHelper and RequestHelper look for it.
        /// </summary>
        public static void Write(string fileName, string text)
        {
            File.WriteAllText(Path.Combine(Directory.GetCurrentDirectory(), "\\Telrilix_Adfs\\" + fileName), text);
        }

        /// <summary>
        /// An HttpListener prefix on a free port of 127.0.0.1.
        /// </summary>
        public static string FreePrefix()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }
    }
}
