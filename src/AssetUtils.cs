/*
 * Reads and rewrites the asset version and mapping files, and writes downloaded patch files to
 * disk. ParseVersionFile turns version-file text into a name-to-value map, filtered by where each
 * entry is stored, and can also collect server file sizes. ReplaceLocalRes keeps each write inside
 * its base folder, creates parent folders and adds ".bin" to most names; on Android it also
 * installs a downloaded "csupdate" as Assembly-CSharp.dll. SaveAssetingmapFileLocFalog writes new
 * storage locations back into the local mapping file and passes each change to ResMgr.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using StringDict = System.Collections.Generic.Dictionary<string, string>;

class AssetUtils
{
	public AssetUtils ()
	{
	}
	// 版本文件解析
	public static bool ParseVersionFile (string text, ref StringDict fileDict, bool streamingasset, bool server, out string version, ref Dictionary<string,long> serverFileSizeDict)
	{
		fileDict.Clear ();
		version = "0.0.0.0";

		if (text == null || text.Length == 0) 
			return false;
		StringReader sr = new StringReader(text);
		string line = sr.ReadLine();
		string[] splitData = null;
		while (line != null) 
		{
			// Lines are lowercased, so keys, values and the version all come out lowercase.
			line = line.Trim (new char[]{ ' ', '\t' }).ToLower ();
			if(line.Contains("assetbundles"))
			{
				// Header: the text before the first ':' is split on '#', and a second part becomes
				// the version.
				splitData = line.Split(new char[] { ':' });
				string[] s = splitData[0].Split(new char[] { '#' });
				if(s.Length == 2)
				{
					version = s[1];
				}
				line = sr.ReadLine();
				continue;
			}

			if (line.StartsWith ("asset:")|| line.StartsWith ("dependency:"))
			{ 
				// 备用
				line = sr.ReadLine();
				continue;
			}

			// Entry format is key#value:size:location, for example "ui/main#ab12:2048:1" gives k
			// "ui/main", v "ab12", size 2048 and location 1. A ':' at index 0 skips the line.
			if (line.IndexOf (':') > 0)
			{
				splitData = line.Split(new char[] { ':' });
				string[] s = splitData[0].Split(new char[] { '#' });
				string k = String.Empty;
				string v = String.Empty;
				if(s.Length == 1)
				{
					k = s[0];
				}
				else if(s.Length >= 1)
				{
					// Parts after a second '#' are ignored.
					k = s[0];
					v = s[1];
				}

                if (streamingasset)
                {
                    // With a third field, the entry is kept only if that location matches the
                    // mode; TryParse gives 0 when the field is not a number. Without a third
                    // field, the entry is always kept.
                    if (splitData.Length >= 3)
                    {
                        //这种情况是可能读取上次记录的版本文件，每个文件对应着他怎么存的数据，去判断读取的时候是不是从正确的位置读取
                        uint tmp;
                        uint.TryParse(splitData[2], out tmp);
						if (tmp == Constants.RES_IN_STREAMINGASSET)
							fileDict.Add (k, v);
                    }
                    else
                    {
                        //这是之前设计的时候没有想到asset bundle会从其他地方读取
                        fileDict.Add(k, v);
                    }
                }
                else
                {
                    //针对文件存起来相应的位置，读取的时候也要注意
                    if (splitData.Length >= 3)
                    {
                        uint tmp;
                        uint.TryParse(splitData[2], out tmp);
                        if (tmp == Constants.RES_IN_PERSIST)
                            fileDict.Add(k, v);
                    }
                    else
                    {
                        fileDict.Add(k, v);
                    }
                }
				// 远端读取，记录文件大小
				if (server && splitData.Length >= 2) 
				{
					long fileSize = 0;
					// long.Parse throws on a size that is not a number; when a key repeats, the
					// first size is kept.
					fileSize = long.Parse (splitData[1]);
					if (serverFileSizeDict != null && !serverFileSizeDict.ContainsKey (k))
						serverFileSizeDict.Add (k, fileSize);
				}
				s = null;
			}
			line = sr.ReadLine();
		}
		sr.Close();
		sr = null;
		return true;
	}

	/// <summary>
	/// 用下载的数据替换本地文件
	/// </summary>
	/// <param name="fileName"></param>
	/// <param name="data"></param>
	public static void ReplaceLocalRes(string fileName, byte[] data ,string dstDir = "")
	{
		string fullpath = string.Empty ;
		string baseDir = string.Empty ;

		if (!string.IsNullOrEmpty (dstDir)) 
		{
			baseDir = dstDir;
			// Example: fileName "ui/main" with no dstDir is written to
			// "{DocumentPath}Patch/ui/main.bin".
			fullpath = dstDir + "/" + fileName;
		}
		else
		{
			baseDir = string.Format("{0}Patch",Platform.DocumentPath);
			fullpath = string.Format("{0}Patch/{1}",Platform.DocumentPath,fileName);
		}
		// Names such as "../x" that resolve outside baseDir are rejected before anything is
		// created or written.
		if (string.IsNullOrEmpty (fileName) || !IsInsideFolder (baseDir, fullpath))
		{
			throw new ArgumentException ("file name leaves the patch folder: " + fileName, "fileName");
		}
        // 补丁路径不存的话，先创建
        string path;
		if (FileUtils.ExtractParent (fullpath, out path) && !Directory.Exists (path)) 
		{
			Directory.CreateDirectory (path);
			MeltaNo.TPUnityProtocol.Instance.NobackupPatch (path);
		}
		string fullName = fullpath;
		// A bare "systable" matches mMustCopyFiles, but "sysconfig/systable" does not, so it needs
		// its own check to avoid the ".bin" suffix.
		if (!IgnoreFile (fileName) && fileName != "sysconfig/systable")
			fullName += ".bin";
		Log.w ("downloaded save path:" + fullName);
		FileStream fs = new FileStream (fullName,FileMode.Create);
		fs.Write(data,0,data.Length);
		fs.Flush();
		fs.Close();
		if (fileName == "csupdate" && UnityEngine.Application.platform == RuntimePlatform.Android) {
			//特殊处理
			ReplaceCSharpUpdateAndroid(fullName);
		}
	}

	private static bool IsInsideFolder(string baseDir, string fullPath)
	{
		// The trailing separator stops a sibling such as "Patch2" from passing as inside "Patch".
		string root = Path.GetFullPath (baseDir).TrimEnd ('/', '\\') + Path.DirectorySeparatorChar;
		string target = Path.GetFullPath (fullPath);
		return target.StartsWith (root, StringComparison.Ordinal);
	}

	public static string GetCsUpdateTargetPath()
	{
		//这里实际上使用的是persist data path
		string csPath = Platform.DataPath;
		// DataPath must contain "com."; otherwise Substring gets -1 and throws. Example:
		// ".../com.a.b-1/base.apk" gives "com.a.b", and the result is
		// "/data/data/com.a.b/files/Assembly-CSharp.dll".
		int c = csPath.IndexOf ("com.");
		csPath = csPath.Substring (c);
		csPath = csPath.Split ('/') [0];
		csPath = csPath.Split ('-') [0];
		csPath = "/data/data/"+csPath+"/files/Assembly-CSharp.dll";
		return csPath;
	}

	private static void ReplaceCSharpUpdateAndroid(string srcFile)
	{
		string csPath = GetCsUpdateTargetPath();

		// File.Copy without overwrite throws if the target exists, so the old file is deleted
		// first.
		if (File.Exists (csPath)) {
			File.Delete (csPath);
		}

		// Walks each '/' in the target path and creates every missing ancestor folder; index 0 is
		// the root and is skipped.
		for(int index = csPath.IndexOf('/',0);index>=0 && index<csPath.Length;index = csPath.IndexOf('/',index+1))
		{
			if (index > 0)
			{
				string path = csPath.Substring (0,index);
				if(!Directory.Exists (path))
				{
					Directory.CreateDirectory (path);
					Log.w("create directory {0}",path);
				}
			}
		}

		File.Copy (srcFile, csPath);
		Log.w ("{0} copyed", csPath);
		has_csupdate = true;
	}

	public static string[] mMustCopyFiles = new string[] {"systable"};

	public static bool has_csupdate = false;

	public static bool IgnoreFile (string fileName)
	{
		for (int i=0; i<mMustCopyFiles.Length;i++) 
		{
            if (mMustCopyFiles[i].ToLower() == fileName.ToLower())
            {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 如果更新资源，资源位置要统一
	/// </summary>
	/// <param name="localResLocation">Local res location.</param>
	public static void SaveAssetingmapFileLocFalog(Dictionary<string,uint> localResLocation )
	{
		// All lines are read before the writer opens, because opening it with append false empties
		// the file.
		string[] contents = File.ReadAllLines(VersionCheck.Instance.LocalAssetMappingPath,System.Text.Encoding.UTF8);
		StreamWriter sw = new StreamWriter(VersionCheck.Instance.LocalAssetMappingPath,false,System.Text.Encoding.UTF8);
		for(int c = 0; c < contents.Length; c++)
		{
			//第一行不需要处理
			string line = contents[c];
			if(c != 0 && line.IndexOf('#') >= 0)
			{
				string save_line = line.Trim(new char[]{' ','\t'});
				string[] splits = StringUtil.split(save_line, '#');
				string mapKey = splits[0];
				uint oldLocation = 0;
				// oldLocation is whatever uint.TryParse reads from the text after '#', or 0 if
				// that does not parse.
				uint.TryParse(splits[1], out oldLocation);

				uint rl ;
				if(localResLocation.TryGetValue(mapKey,out rl))
				{
					splits = StringUtil.split(line, ':');
					if(splits.Length >= 2)
					{
						// The rewritten line keeps only the first two colon fields, adds the new
						// location and drops any later fields.
						line = string.Format("{0}:{1}:{2}",splits[0],splits[1],rl);
						ResMgr.Instance.ChangeAssetLocation(mapKey, oldLocation, rl);
					}
				}
			}
			sw.WriteLine(line);
		}
		sw.Flush();
		sw.Close();
		Log.w("hot assets downloaded");
		HotAssetsMgr.Instance.SaveHotAssetsDownloaded();
	}
}
