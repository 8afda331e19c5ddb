using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class UnicodeUtil
{
    public static string Convert(string unicodeString)
    {
        if (string.IsNullOrEmpty(unicodeString))
        {
            return string.Empty;
        }

        string chinaString = unicodeString;

        Regex regex = new Regex(@"\\u[0123456789abcdef]{4}", RegexOptions.IgnoreCase);

        MatchCollection mc = regex.Matches(unicodeString);

        // Replace swaps every occurrence at once, so a repeated escape finds nothing left on later
        // matches.
        foreach (Match ma in mc)
        {
            chinaString = chinaString.
                Replace(ma.Value, ConverUnicodeStringToChar(ma.Value).ToString());
        }

        return chinaString;
    }

    private static char ConverUnicodeStringToChar(string str)
    {
        char charStr = new char();
        charStr = (char)int.Parse(str.Remove(0, 2), System.Globalization.NumberStyles.HexNumber);
        return charStr;
    }
}
