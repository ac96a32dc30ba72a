/*
 * Rewrites text in title or sentence case, lowercasing it first so earlier capitals don't survive.
 */
using System;
using System.Threading;

namespace BELTAVEL.CommonStrings
{
    public static class StringHelper
    {
        public static string ToTitleCase(string s)
        {
            // Lowercasing first lets TextInfo capitalize all-caps words too: "HELLO WORLD" becomes
            // "Hello World".
            return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(s.ToLower());
        }

        public static string ToSentenseCase(string s)
        {
            if (String.IsNullOrEmpty(s))
            {
                return s;
            }

            string sLower = s.ToLower();
            // Only the first character is raised, so "hELLO World" gives "Hello world".
            return sLower[0].ToString().ToUpper() + sLower.Substring(1);
        }
    }
}
