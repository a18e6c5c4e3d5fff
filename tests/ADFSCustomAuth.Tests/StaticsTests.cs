/*
 * Checks that the cached GetDetailDomainInfo address is rebuilt from config.txt and comes out the
 * same whether webApiUrl has a scheme, the api/ark2fa path, both or neither.
 */
using System.Reflection;
using ADFSCustomAuth.Constants;
using Xunit;

namespace ADFSCustomAuth.Tests
{
    public class StaticsTests
    {
        [Theory]
        [InlineData("api.example/api/ark2fa")]
        [InlineData("api.example")]
        [InlineData("https://api.example")]
        [InlineData("https://api.example/api/ark2fa")]
        public void AddressIsBuiltFromEachFormOfWebApiUrl(string webApiUrl)
        {
            // Only webApiUrl is written, so Statics itself has to supply any missing scheme and
            // path.
            Settings.Write("config.txt", "webApiUrl: " + webApiUrl + "\n");
            // Empties this endpoint's cached address so that it is built again from the file.
            typeof(Statics).GetField("getDetailDomainInfoApiAddress", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            Assert.Equal("https://api.example/api/ark2fa/Domains/GetDetailDomainInfo", Statics.GetDetailDomainInfoApiAddress);
        }
    }
}
