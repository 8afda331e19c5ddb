/*
 * Parses delimited text and JSON-style dictionaries into int and float arrays, int lists and Unity
 * vectors. The split helper is the shared entry point for the string parsers: null or empty input
 * yields null, which the array and list converters pass straight back. Parts that fail to parse
 * become 0 instead of being dropped. The vector parsers return a zero vector when the component
 * count is wrong.
 */
using UnityEngine;
using System.Collections.Generic;

public class StringUtil
{
    public static bool isIpString(string str)
    {
        // Each of exactly four dot-separated parts only has to parse as an int of any value, so
        // "300.1.1.-2" also returns true.
        string[] strs = str.Split('.');
        if (strs == null || strs.Length != 4)
        {
            return false;
        }
        for (int i = 0; i < strs.Length; ++i)
        {
            string s = strs[i];
            int valueInt = 0;
            if (!int.TryParse(s, out valueInt))
            {
                return false;
            }
        }
        return true;
    }

    public static string[] split(string str, char sperator)
    {
        // Returning null here, rather than String.Split's one-element array holding an empty
        // string, lets the callers below treat empty input as no data.
        if (str == null || str.Length == 0)
        {
            return null;
        }
        return str.Split(sperator);
    }

    public static int[] split2Int(string str, char sperator)
    {
        string[] strs = split(str, sperator);
        if (strs == null || strs.Length == 0)
        {
            return null;
        }
        int[] result = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            string subS = strs[i];
            int value = 0;
            // Parts that fail to parse, including empty ones from "1,,3", stay in place as 0, so
            // the result keeps one slot per part: "1,x,3" gives [1,0,3].
            if (int.TryParse(subS, out value))
            {
                result[i] = value;
            }
            else
            {
                result[i] = 0;
            }
        }
        return result;
    }

    public static float[] split2Float(string str, char sperator)
    {
        string[] strs = split(str, sperator);
        if (strs == null || strs.Length == 0)
        {
            return null;
        }
        float[] result = new float[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            string subS = strs[i];
            float value = 0;
            // Unparsable parts become 0f, keeping each index aligned with its position in the
            // input.
            if (float.TryParse(subS, out value))
            {
                result[i] = value;
            }
            else
            {
                result[i] = 0;
            }
        }
        return result;
    }

    public static List<int> convert2IntList(string str, char seperator)
    {
        string[] strs = split(str, seperator);
        if (strs == null || strs.Length == 0)
        {
            return null;
        }
        // Uses the same per-part rule as split2Int, but returns a List presized to the part count.
        List<int> result = new List<int>(strs.Length);
        for (int i = 0; i < strs.Length; i++)
        {
            string subS = strs[i];
            int value = 0;
            if (int.TryParse(subS, out value))
            {
                result.Add(value);
            }
            else
            {
                result.Add(0);
            }
        }
        return result;
    }

    public static Vector3 convertVector3(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return Vector3.zero;
        }
        string[] v3List = split(str, ',');
        // Exactly three comma parts are required, so "1,2" or "1,2,3,4" returns Vector3.zero,
        // while a bad single component only falls to 0: "1,a,3" gives (1,0,3).
        if (v3List == null || v3List.Length != 3)
        {
            return Vector3.zero;
        }
        float x = 0;
        float.TryParse(v3List[0], out x);
        float y = 0;
        float.TryParse(v3List[1], out y);
        float z = 0;
        float.TryParse(v3List[2], out z);
        return new Vector3(x, y, z);
    }

    public static Vector2 convertVector2(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return Vector2.zero;
        }
        string[] v2List = split(str, ',');
        // Needs exactly two parts; each component that fails to parse stays 0.
        if (v2List == null || v2List.Length != 2)
        {
            return Vector2.zero;
        }
        float x = 0;
        float.TryParse(v2List[0], out x);
        float y = 0;
        float.TryParse(v2List[1], out y);
        return new Vector2(x, y);
    }

    public static Vector3 GetVector3Field(Dictionary<object, object> jsonObj, string name)
    {
        if (jsonObj.ContainsKey(name))
        {
            // The field value is cast directly to List<object>, so anything else throws
            // InvalidCastException; items are stringified before parsing, so numbers and numeric
            // strings both work, and entries past the third are ignored.
            List<object> array = (List<object>)jsonObj[name];
            if (array == null || array.Count < 3)
            {
                return Vector3.zero;
            }
            float x = 0;
            float.TryParse(array[0].ToString(), out x);
            float y = 0;
            float.TryParse(array[1].ToString(), out y);
            float z = 0;
            float.TryParse(array[2].ToString(), out z);
            return new Vector3(x, y, z);
        }
        return Vector3.zero;
    }

    public static Vector2 GetVector2Field(Dictionary<object, object> jsonObj, string name)
    {
        if (jsonObj.ContainsKey(name))
        {
            // Unlike convertVector2, longer arrays are accepted here; only the first two entries
            // are read.
            List<object> array = (List<object>)jsonObj[name];
            if (array == null || array.Count < 2)
            {
                return Vector2.zero;
            }
            float x = 0;
            float.TryParse(array[0].ToString(), out x);
            float y = 0;
            float.TryParse(array[1].ToString(), out y);
            return new Vector2(x, y);
        }
        return Vector2.zero;
    }
}
