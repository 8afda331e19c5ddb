/*
 * Static helpers that build asset-bundle and document paths from Unity's Application paths and
 * check whether a file exists.
 */
using UnityEngine;
using System.IO;
using LORLEREN.Net.Simple;

public class FileSys : MonoBehaviour 
{
    public static string GetAssetbundlesPath()
    {
        string result = null;
        result = Application.dataPath + "!/assets/";
        return result;
    }

    public static string GetAssetbundlesURL()
    {
		string resultstr = GetAssetbundlesPath();
        // The result is always streamingAssetsPath; the value from GetAssetbundlesPath is
        // replaced.
        resultstr = Application.streamingAssetsPath;
        return resultstr;
    }

    public static string GetAssetbundlesWWWURL()
    {
        return GetAssetbundlesURL();
    }

    public static string GetUserDocumentPath()
    {
        string result = null;
        // Uses the Android form on every platform: persistentDataPath plus a trailing slash.
        result = GetAndroidDocumentsPath();
        return result;
    }

    public static bool Exists(string file_path)
    {
        bool result = false;
        result = File.Exists(file_path);
        return result;
    }

#region Get Document Path
    static string GetiPhoneDocumentsPath() 
    {
        // Drops the last five characters and then the last path segment: /a/b/c/Data becomes
        // /a/b/c, then /a/b, and the method returns /a/b/Library/.
        string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
        path = path.Substring(0, path.LastIndexOf('/'));
        return path + "/Library/";
    }

    static string GetAndroidDocumentsPath()
    {
		return Application.persistentDataPath + "/";
    }

    static string GetWindowsDocumentsPath()
    {
        string path = Application.dataPath + "/../";
        return path;
    }
#endregion
}
