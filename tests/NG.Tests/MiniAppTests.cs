using Microsoft.AspNetCore.Builder;
using Xunit;

namespace NG.Tests
{
    // Each test starts the WeChat stand-in in-process on a loopback port and points MiniApp at it.
    public class MiniAppTests : IAsyncLifetime
    {
        private WebApplication stub;
        private readonly HttpClient client = new HttpClient();

        public async Task InitializeAsync()
        {
            // Port 0 lets the system pick a free port, and the bound address is read back from
            // Urls after StartAsync.
            stub = WeixinStub.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await stub.StartAsync();
            MiniApp.ApiHost = stub.Urls.First();
        }

        public async Task DisposeAsync()
        {
            await stub.DisposeAsync();
        }

        private string Code(string path)
        {
            return client.GetStringAsync(MiniApp.ApiHost + path).Result;
        }

        [Fact]
        public void GetMiniUserOpenIdGivesEachUserAndEmptyForAUsedCode()
        {
            var first = Code("/login?openid=u1");
            Assert.Equal(("u1", "u2"), (first.GetMiniUserOpenId(), Code("/login?openid=u2").GetMiniUserOpenId()));
            Assert.Equal("", first.GetMiniUserOpenId());
        }

        [Fact]
        public void GetMiniUserPhoneNumberGivesEachNumberAndEmptyForAWrongSecret()
        {
            Assert.Equal(("13800000001", "13800000002"), (Code("/phonecode?phone=13800000001").GetMiniUserPhoneNumber(), Code("/phonecode?phone=13800000002").GetMiniUserPhoneNumber()));
            Assert.Equal("", Code("/phonecode?phone=13800000003").GetMiniUserPhoneNumber(appsecret: "wrong"));
        }
    }
}
