/*
 * Holds process-wide lookup data. Init fills two language arrays: display names in Chinese and
 * their language codes. A shared cookie container field starts out null.
 */
namespace ZendeRia.Tools.Translate.Core
{
    public static class RunTimeData
    {
        public static void Init()
        {
            // Parallel to LanguageCodes: entry i names the language whose code is LanguageCodes[i],
            // so reorder both together.
            LanguageTypes = new string[] {
            "中文(简体)",
            "中文(繁体)",
            "英语",
            "日语",
            "阿拉伯文",
            "朝鲜语",
            "德语",
            "俄语",
            "荷兰语",
            "法语",
            "葡萄牙语",
            "西班牙语",
            "希腊语",
            "意大利语"
        };
            LanguageCodes = new string[] {
            "zh-CN",
            "zh-TW",
            "en" ,
            "ja",
            "ar",
            "ko",
            "de",
            "ru",
            "nl",
            "fr",
            "pt",
            "es",
            "el",
            "it"
        };

        }


        /// <summary>
        /// Null until Init runs, and each Init call replaces the array, so callers must call Init
        /// before reading either list.
        /// </summary>
        public static string[] LanguageTypes { get; private set; }

        public static string[] LanguageCodes { get; private set; }

        public static System.Net.CookieContainer Cookies = null;
    }
}
