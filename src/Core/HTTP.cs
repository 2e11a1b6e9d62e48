/*
 * Sends one HTTP request on a new background thread and passes the request, the reply's final
 * address and its decoded body to OnHtml, which therefore runs off the UI thread. All requests
 * share the cookie container in RunTimeData.Cookies, which is created on first use. Any exception
 * while sending or reading is shown in a message box from that thread.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZendeRia.Tools.Translate.Core
{
    public static class HTTP
    {
        /// <summary>
        /// Sends the request on a background thread and hands the reply's body to OnHtml there;
        /// when the request fails, a message box tells why and OnHtml is not called.
        /// </summary>
        public static void Request(HttpRequest request)
        {
            new Thread(() =>
            {
                Uri uri;
                string html;
                try
                {
                    var web = (HttpWebRequest)WebRequest.Create(request.Url);
                    web.Method = request.Method;
                    web.Referer = request.Referer;
                    if (RunTimeData.Cookies == null) RunTimeData.Cookies = new CookieContainer();
                    web.CookieContainer = RunTimeData.Cookies;
                    using (var response = web.GetResponse())
                    {
                        var contentType = response.ContentType ?? "";
                        var charset = StringHelper.FindString(ref contentType, "charset=");
                        // For the content type text/javascript; charset=GB2312, FindString yields
                        // charset=GB2312, and cutting the 8-character prefix leaves GB2312. With
                        // no charset the body is read as UTF-8, and an unknown name throws into
                        // the catch below.
                        var encoding = charset == null ? Encoding.UTF8 : Encoding.GetEncoding(charset.Substring("charset=".Length).Trim());
                        using (var reader = new StreamReader(response.GetResponseStream(), encoding))
                        {
                            html = reader.ReadToEnd();
                        }
                        uri = response.ResponseUri;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, request.OperationName + "失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (request.OnHtml != null) request.OnHtml(request, uri, html);
            }) { IsBackground = true }.Start();
        }
    }
}
