/*
 * Sends a GET request built from a TranslateRequest through HTTP.Request. The response callback
 * joins the pieces of translated text it finds in the response and passes the joined string to the
 * request's OnRes callback.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace ZendeRia.Tools.Translate.Core
{
    public class TranslateHTTP
    {
        public static void Request(TranslateRequest request)
        {
            HTTP.Request(new HttpRequest()
            {
                OperationName = "翻译",
                Method = "GET",
                Url = String.Format("http://translate.google.com.hk/translate_a/t?client=t&hl={0}&sl={1}&tl={0}&ie=UTF-8&text={2}", request.To, request.From, HttpUtility.UrlEncode(request.Text)),
                Referer = "http://translate.google.com.hk/",
                OnHtml = (req, uri, html) =>
                 {
                     // Matches text that follows `["` and runs up to the next `]` with no brackets
                     // in between.
                     Regex itemReg = new Regex(@"(?<=\[\"")[^\[\]]*(?=\])");
                     string resText = "";
                     foreach (Match c in itemReg.Matches(html))
                     {
                         var item = c.Value.Split(new string[] { "\",\"" }, StringSplitOptions.None);
                         // Only matches that split into exactly four parts count as translated
                         // pieces, and the first part of each is appended. The first match with
                         // any other part count ends the loop.
                         if (item.Length == 4)
                         {
                             resText += item[0];
                         }
                         else
                         {
                             break;
                         }

                     }

                     // If no match qualifies, OnRes still receives an empty string.
                     if (request.OnRes != null) request.OnRes(request, resText);
                 }
            });

        }

    }



    public class TranslateRequest
    {
        public Action<TranslateRequest, string> OnRes { get; set; }
        public string Text = "'";
        public string From = "";
        public string To = "";
    }

}
