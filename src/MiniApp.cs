/*
 * Exchanges a client login code with a remote HTTP API for a user's openid or phone number, using
 * the shared AppID and AppSecret unless a call passes its own. The phone lookup takes two
 * requests: a POST for an access token, then a second POST that carries that token.
 */
using System.Collections.Specialized;

namespace NG
{
    public static class MiniApp
    {
        public static string AppID = "appid";
        public static string AppSecret = "appsecret";
        public static string ApiHost = "https://api.weixin.qq.com";
        public static string GetMiniUserOpenId(this string code, string appid = null, string appsecret = null)
        {
            dynamic dy = (ApiHost + "/sns/jscode2session").UrlParameter(new NameValueCollection() { { "appid", appid ?? AppID }, { "secret", appsecret ?? AppSecret }, { "js_code", code }, { "grant_type", "authorization_code" } }).Get().JsonToDynamic();
            // A response without openid yields an empty string instead of null.
            return dy.openid ?? "";
        }
        public static string GetMiniUserPhoneNumber(this string code, string appid = null, string appsecret = null)
        {
            var dy = (ApiHost + "/cgi-bin/stable_token").PostAsJson(new { appid = appid ?? AppID, secret = appsecret ?? AppSecret, grant_type = "client_credential" }).JsonToDynamic();
            if (dy?.access_token != null)
            {
                string url = ApiHost + "/wxa/business/getuserphonenumber";

                NameValueCollection nameValues = new NameValueCollection();
                nameValues.Add("access_token", (string)dy.access_token);
                // The token goes in the query string and the code in the JSON body; the number is
                // returned only when errmsg is "ok", and any other outcome ends in an empty
                // string.
                dy = url.UrlParameter(nameValues).PostAsJson(new { code }).JsonToDynamic();
                if (dy?.errmsg == "ok")
                {
                    return dy.phone_info.phoneNumber;
                }
            }
            return "";
        }
    }
}
