/*
 * Stores strings in a list and hands each one, in insertion order, to a delegate supplied by the
 * caller. The two static filters print a string only if its first character is, or is not, a
 * lowercase vowel.
 */
using System;
using System.Collections;

class HoldsStrings
{
    private ArrayList myStringArray = new ArrayList();

    public void addstring(String str)
    {
        this.myStringArray.Add(str);
    }
    public delegate void CheckAndPrintDelegate(String str);
    public void PrintAllQualified(CheckAndPrintDelegate myDelegate)
    {
        foreach (String str in myStringArray)
            myDelegate(str);
    }
}

class StringFuncs
{
    public static void ConStart(String str)
    {
        // Only lowercase vowels count, so "Apple" is printed here and not by VowelStart.
        if (str[0] != 'a' && str[0] != 'e'
            && str[0] != 'i' && str[0] != 'o' && str[0] != 'u')
            Console.WriteLine(str);
    }
    public static void VowelStart(String str)
    {
        if (str[0] == 'a' || str[0] == 'e'
            || str[0] == 'i' || str[0] == 'o' || str[0] == 'u')
            Console.WriteLine(str);
    }
}
