using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace NG
{
    public static class Http
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// 添加URL参数
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string UrlParameter(this string url, NameValueCollection parameters)
        {
            var query = parameters.AllKeys.Select(k => Uri.EscapeDataString(k) + "=" + Uri.EscapeDataString(parameters[k] ?? "")).Jion("&");
            return url + (url.Contains('?') ? "&" : "?") + query;
        }

        /// <summary>
        /// GET请求,返回内容
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string Get(this string url)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, url));
        }

        /// <summary>
        /// POST Json请求,返回内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string PostAsJson(this string url, object data)
        {
            var content = new StringContent(data.ObjectToJson(), Encoding.UTF8, "application/json");
            return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = content });
        }

        private static string Send(HttpRequestMessage request)
        {
            // The body is returned whatever the status code, so the caller reads the reply's own error fields.
            using var response = client.SendAsync(request).GetAwaiter().GetResult();
            return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }
    }
}
