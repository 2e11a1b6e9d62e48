using System;

namespace ZendeRia.Tools.Translate.Core
{
    public class HttpRequest
    {
        /// <summary>
        /// Named in the failure message, e.g. 翻译 gives 翻译失败.
        /// </summary>
        public string OperationName { get; set; }
        public string Method { get; set; }
        public string Url { get; set; }
        public string Referer { get; set; }

        /// <summary>
        /// Called with the request, the address the reply came from and the reply's body.
        /// </summary>
        public Action<HttpRequest, Uri, string> OnHtml { get; set; }
    }
}
