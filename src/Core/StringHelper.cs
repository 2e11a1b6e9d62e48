/*
 * Cuts a piece out of text, starting at the first match of a start marker and ending after an
 * optional end marker.
 */
using System;

namespace ZendeRia.Tools.Translate.Core
{
    public static class StringHelper
    {
        public static string FindString(ref string text, string start, string end = null)
        {
            var startI = text.IndexOf(start);
            if (startI != -1)
            {
                if (!String.IsNullOrEmpty(end))
                {
                    var endI = text.IndexOf(end, startI);
                    if (endI != -1)
                    {
                        // Both markers are kept: for text "a<b>c", start "<" and end ">", startI
                        // is 1 and endI is 3, giving length 3, so the result is "<b>".
                        return text.Substring(startI, endI - startI + end.Length);
                    }
                    return null;
                }
                return text.Substring(startI);

            }
            return null;
        }
    }
}
