/*
 * Static path helpers that normalise backslashes to forward slashes, plus recursive copy and
 * directory walking. The two CopyPath overloads mirror the source tree under the destination by
 * recursing down to single files. Each file is handed to SafeCopyFile, which creates missing
 * parent directories and resolves a directory-style destination to a file path before copying.
 * DoForAllFilesInDirectory walks a tree the same way but runs a callback per file instead of
 * copying.
 */
using System;
using System.IO;
using System.Linq;

public static class FileUtils
{ 
    /// <summary>
    /// The prefix is stripped only when path is strictly longer than relateDir, and the match is
    /// plain text rather than by folder. For example, "C:\a\b.txt" against "C:/a" gives "b.txt". A
    /// path equal to relateDir comes back normalised but not shortened.
    /// </summary>
    static public string SimpleGetRelativePath(string path, string relateDir)
    {
        path = path.Replace('\\', '/');
        relateDir = relateDir.Replace('\\', '/');
        if (path.StartsWith(relateDir) && path.Length > relateDir.Length)
        {
            path = path.Substring(relateDir.Length);
            while (path.Length > 0 && path[0] == '/')
            {
                path = path.Substring(1);
            }
        }
        return path;
    }

    public delegate bool FilenameFilter(string filepath);
    /// <summary>
    /// A file source is copied unless ignoreFilter returns true for it. Any other source is treated
    /// as a directory, and Directory.GetFileSystemEntries throws if it does not exist. Files and
    /// subdirectories are handled in the order that call returns them.
    /// </summary>
    static public void CopyPath(string src, string dest, FilenameFilter ignoreFilter)
    {
        if (File.Exists(src))
        {
            if (ignoreFilter == null || !ignoreFilter(src))
                SafeCopyFile(src, dest, true);
        }
        else
        {
            string[] names = Directory.GetFileSystemEntries(src);
            foreach (string name in names)
            {
                // The part of the entry after src becomes the child destination, adding "/" only
                // when neither side already supplies a separator. For example, src "A", dest "B"
                // and entry "A\x.txt" give "B\x.txt".
                string d = name.Substring(src.Length);
                if (dest.EndsWith("/") || dest.EndsWith("\\") || d.StartsWith("/") || d.StartsWith("\\"))
                {
                    d = dest + d;
                }
                else
                {
                    d = dest + "/" + d;
                }
                CopyPath(name, d, ignoreFilter);
            }
        }
    }

    public delegate void DoSomethingToFile(string filepath);
    /// <summary>
    /// Depth-first; the callback receives every file, and directories are only descended into,
    /// never passed to it.
    /// </summary>
    static public void DoForAllFilesInDirectory(string dir, DoSomethingToFile doSomething)
    {
        string[] names = Directory.GetFileSystemEntries(dir);
        foreach (string name in names)
        {
            if (File.Exists(name))
            {
                doSomething(name);
            }
            else
            {
                DoForAllFilesInDirectory(name, doSomething);
            }
        }
    }

    /// <summary>
    /// Same recursion as the filtered overload, except every file is copied.
    /// </summary>
    static public void CopyPath(string src, string dest)
    {
        if (File.Exists(src))
        {
            SafeCopyFile(src, dest, true);
        }
        else
        {
            string[] names = Directory.GetFileSystemEntries(src);
            foreach (string name in names)
            {
                string d = name.Substring(src.Length);
                if (dest.EndsWith("/") || dest.EndsWith("\\") || d.StartsWith("/") || d.StartsWith("\\"))
                {
                    d = dest + d;
                }
                else
                {
                    d = dest + "/" + d;
                }
                CopyPath(name, d);
            }
        }
    }

    /// <summary>
    /// The overwrite check runs twice: once on dest as given, and again after a directory
    /// destination has been turned into a full file path.
    /// </summary>
    static public void SafeCopyFile(string srcFile, string dest, bool isOverride)
    {
        if (!File.Exists(srcFile))
        {
            throw new Exception(string.Format("复制文件出错，无法找到源文件{0}", srcFile));
        }

        if (File.Exists(dest) && !isOverride)
        {
            throw new Exception(string.Format("目标文件{0}已经存在", dest));
        }

        bool isDestFileDir = false;

        // An existing directory, or any path ending in a separator, means the source file name
        // will be appended later.
        if (Directory.Exists(dest))
        {
            //dest is a directory without '/' or '\' at the end.
            isDestFileDir = true;
        }
        else if (dest.EndsWith("/") || dest.EndsWith("\\"))
        {
            //dest is a directory with '/' or '\' at the end.
            if (!Directory.Exists(dest))
            {
                Directory.CreateDirectory(dest);
            }

            isDestFileDir = true;
        }
        else if (dest.LastIndexOf('/') > 0)
        {
            //first remove the filename from dst
            string strDir = dest.Remove(dest.LastIndexOf('/'));
            if (!Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }
        }
        else if (dest.LastIndexOf('\\') > 0)
        {
            //first remove the filename from dst
            string strDir = dest.Remove(dest.LastIndexOf('\\'));
            if (!Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }
        }


        string finalDest = dest;
        if (isDestFileDir)
        {
            // The file name is taken after the last '/', or else after the last '\'. For example,
            // src "data/t.bin" with dest "out/" gives "out/t.bin".
            string tmpSrcFilename = srcFile;
            if (tmpSrcFilename.LastIndexOf('/') >= 0)
            {
                tmpSrcFilename = tmpSrcFilename.Substring(tmpSrcFilename.LastIndexOf('/') + 1);
            }
            else if (tmpSrcFilename.LastIndexOf('\\') >= 0)
            {
                tmpSrcFilename = tmpSrcFilename.Substring(tmpSrcFilename.LastIndexOf('\\') + 1);
            }

            if (finalDest.EndsWith("/") || finalDest.EndsWith("\\"))
            {
                finalDest += tmpSrcFilename;
            }
            else if (!string.IsNullOrEmpty(finalDest))
            {
                finalDest += '/' + tmpSrcFilename;
            }
        }

        if (File.Exists(finalDest) && !isOverride)
        {
            throw new Exception(string.Format("目标文件{0}已经存在", finalDest));
        }

        // Overwriting is always allowed here because the isOverride checks have already run above.
        File.Copy(srcFile, finalDest, true);
    }

    /// <summary>
    /// When option is non-empty, files are kept if their lower-cased extension is a substring of
    /// option. With option ".png|.jpg", "A.PNG" is kept. A file with no extension yields "", which
    /// Contains always matches.
    /// </summary>
    static public string[] TraverseFiles(string dir, string filter, string option = "")
    {
        if (string.IsNullOrEmpty(option))
        {
            return Directory.GetFiles(dir, filter, SearchOption.TopDirectoryOnly);
        }
        else
        {
            return Directory.GetFiles(dir, filter, SearchOption.TopDirectoryOnly).Where(s => option.Contains(Path.GetExtension(s).ToLower())).ToArray();
        }


    }

    /// <summary>
    /// Same filtering as TraverseFiles, but searches every subdirectory.
    /// </summary>
    static public string[] TraverseAllFiles(string dir, string filter, string option = "")
    {
        if (string.IsNullOrEmpty(option))
        {
            return Directory.GetFiles(dir, filter, SearchOption.AllDirectories);

        }
        else
        {
            return Directory.GetFiles(dir, filter, SearchOption.AllDirectories).Where(s => option.Contains(Path.GetExtension(s).ToLower())).ToArray();
        }
    }

    /// <summary>
    /// Cuts at the first "Assets" anywhere in the path. For example, "D:\proj\Assets\x.png" gives
    /// "Assets/x.png". Returns empty when the text is absent.
    /// </summary>
    static public string ExtractAssetRelativePath(string filePath)
    {
        filePath = filePath.Replace('\\', '/');
        int index = filePath.IndexOf("Assets");
        if (index == -1)
        {
            return string.Empty;
        }
        string file = filePath.Substring(index, filePath.Length - index);
        return file;
    }

    /// <summary>
    /// Cuts at the last '.', even when it is in a folder name, so "a.b/c" gives "a".
    /// </summary>
    static public string RemoveExtension(string fileName)
    {
        int index = fileName.LastIndexOf(".");
        if (index == -1)
        {
            return fileName;
        }
        return fileName.Substring(0, index);
    }

    static public string ExtractPureName(string filePath)
    {
        filePath = filePath.Replace('\\', '/');
        int index = filePath.LastIndexOf("/");
        if (index == -1)
        {
            return filePath;
        }
        string file = filePath.Substring(index + 1, filePath.Length - index -1);
        return file;
    }

    /// <summary>
    /// Returns false with dir null when the path has no separator. Otherwise dir is everything
    /// before the last '/'.
    /// </summary>
    static public bool ExtractParent(string filePath, out string dir)
    {
        dir = null;
        filePath = filePath.Replace('\\', '/');
        int index = filePath.LastIndexOf("/");
        if (index == -1)
        {
            return false;
        }
        dir = filePath.Substring(0, index);
        return true;
    }

    /// <summary>
    /// Matches parent at its first occurrence anywhere, and parent itself is not normalised. The
    /// remainder keeps its leading slash: "Assets" with "x/Assets/y.png" gives "/y.png".
    /// </summary>
    static public string RemoveParent(string parent, string filePath)
    {
        filePath = filePath.Replace('\\', '/');
        int index = filePath.IndexOf(parent);
        if (index == -1)
        {
            return filePath;
        }
        string file = filePath.Substring(index + parent.Length);
        return file;
    }
}
