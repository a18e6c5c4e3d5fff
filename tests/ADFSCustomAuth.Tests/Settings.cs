using System.IO;
using Xunit;

// Statics caches its addresses for the process and the settings files are shared: no parallel tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ADFSCustomAuth.Tests
{
    /// <summary>
    /// Writes a settings file where ConfigHelper and RequestHelper look for it.
    /// </summary>
    static class Settings
    {
        public static void Write(string fileName, string text)
        {
            File.WriteAllText(Path.Combine(Directory.GetCurrentDirectory(), "\\Telrilix_Adfs\\" + fileName), text);
        }
    }
}
