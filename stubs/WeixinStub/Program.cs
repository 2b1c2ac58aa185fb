// A plain stand-in for the WeChat mini-program server API (a sign-in service, not rebuilt), for
// NG's MiniApp: it hands out one-time login and phone codes as a mini-program would get them, and
// answers the three calls MiniApp makes. Codes and tokens live in memory.
// Arguments: --appid (default appid), --secret (default appsecret), --urls.
using System.Collections.Concurrent;

namespace WeixinStub
{
    public record Credential(string appid, string secret, string grant_type);

    public record PhoneCode(string code);

    public static class Program
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var appid = builder.Configuration["appid"] ?? "appid";
            var secret = builder.Configuration["secret"] ?? "appsecret";
            var app = builder.Build();
            var logins = new ConcurrentDictionary<string, string>();
            var phones = new ConcurrentDictionary<string, string>();
            var tokens = new ConcurrentDictionary<string, bool>();

            string NewCode(ConcurrentDictionary<string, string> codes, string value)
            {
                var code = Guid.NewGuid().ToString("N");
                codes[code] = value;
                return code;
            }

            object Error(int errcode, string errmsg) => new { errcode, errmsg };
            bool Known(string id, string key) => id == appid && key == secret;

            app.MapGet("/login", (string openid) => NewCode(logins, openid));
            app.MapGet("/phonecode", (string phone) => NewCode(phones, phone));
            app.MapGet("/sns/jscode2session", (HttpRequest request) =>
            {
                if (!Known(request.Query["appid"], request.Query["secret"]))
                    return Error(40125, "invalid appid or secret");
                if (!logins.TryRemove(request.Query["js_code"].ToString(), out var openid))
                    return Error(40029, "invalid code");
                return new { openid, session_key = Guid.NewGuid().ToString("N") };
            });
            app.MapPost("/cgi-bin/stable_token", (Credential credential) =>
            {
                // grant_type is read but never checked, whereas WeChat requires client_credential
                // here.
                if (!Known(credential.appid, credential.secret))
                    return Error(40125, "invalid appid or secret");
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = true;
                // Issued tokens never expire in this stub, though expires_in says 7200 seconds;
                // WeChat's tokens do lapse.
                return new { access_token = token, expires_in = 7200 };
            });
            app.MapPost("/wxa/business/getuserphonenumber", (string access_token, PhoneCode body) =>
            {
                if (!tokens.ContainsKey(access_token))
                    return Error(40001, "invalid access_token");
                if (!phones.TryRemove(body.code, out var phoneNumber))
                    return Error(40029, "invalid code");
                // phone_info holds only phoneNumber; WeChat's reply also carries purePhoneNumber,
                // countryCode and a watermark.
                return new { errcode = 0, errmsg = "ok", phone_info = new { phoneNumber } };
            });
            return app;
        }
    }
}
