/*
 * Fetches a loading image from a local cache file or from the game server over HTTP and exposes it
 * as a Texture2D. The cache is used only when PlayerPrefs holds the requested version under the
 * image name and the file exists. MoveNext is polled until it returns false; on success it builds
 * the texture and saves the bytes and version to the cache. Dispose frees the texture and passes
 * an unfinished download to ResMgr.
 */
using System.IO;
using UnityEngine;
using SelreNo;

public class WebImageRequest
{
    static readonly string LocalPath = Platform.DocumentPath + "/WebLoadingImg/";

    private WWW mDownloader;

    private string mImgName;

    private int mVersion;

    private Texture2D mTextureCache;

    public Texture2D Texture
    {
        get
        {
            return mTextureCache;
        }
    }

    public WebImageRequest(string name, int version)
    {
        mImgName = name;

        if(IsDownLoadedImg(name, version))
        {
            mDownloader = new WWW("file://" + LocalPath + name);
        }
        else
        {
            string Path = string.Format("http://{0}:3000/poc_api/game_api/loading/image?filename={1}", GameMgr.Instance.ServerIP, name);
            mDownloader = new WWW(Path);
            Log.w("WWW url:" + mDownloader.url);
        }

        mVersion = version;
    }

    public static bool IsDownLoadedImg(string name, int version)
    {
        // A missing key reads as 0, so version 0 with the file present counts as cached.
        var v = PlayerPrefs.GetInt(name, 0);
        if (v == version && File.Exists(LocalPath + name))
        {
            return true;
        }
        return false;
    }

    public void Dispose()
    {
        if (mDownloader != null)
        {
            if(mDownloader.isDone)
            {
                mDownloader.Dispose();
            }
            else
            {
                // An unfinished download goes to a ResMgr coroutine with the name and version
                // instead of being disposed.
                ResMgr.Instance.StartCoroutine(ResMgr.Instance.DownloadLoadingImage(mDownloader, mImgName, mVersion));                
            }

            mDownloader = null;
        }

        if (mTextureCache != null)
        {
            GameObject.DestroyImmediate(mTextureCache);
            mTextureCache = null;
        }
    }

    public object Current
    {
        get 
        {
            return this;
        }
    }

    /// <summary>
    /// Returns true while downloading and false once done, failed or disposed; only a successful
    /// finish sets Texture.
    /// </summary>
    public bool MoveNext()
    {
        if(mDownloader == null)
            return false;

        // An error ends the loop with no texture; an unfinished download keeps it going.
        if(mDownloader.error != null)
                return false;

        if(!mDownloader.isDone)
                return true;

        if(mDownloader.isDone)
        {
            mTextureCache = new Texture2D(mDownloader.texture.width, mDownloader.texture.height, TextureFormat.ETC_RGB4, false);
            mDownloader.LoadImageIntoTexture(mTextureCache);
            
            // A load from the cache file is written back too, rewriting the same file and version.
            SaveData(mImgName, mVersion, mDownloader);

            mDownloader.Dispose();
            mDownloader = null;
            
            Resources.UnloadUnusedAssets();

            return false;
        }

        return mDownloader.error != null || mDownloader.isDone;
    }

    public void Reset()
    {
    }

    public static void SaveData(string imgName, int version, WWW downloader)
    {
        PlayerPrefs.SetInt(imgName, version);

        // The folder check drops the trailing slash of LocalPath.
        if (!Directory.Exists(LocalPath.Substring(0, LocalPath.Length - 1)))
            Directory.CreateDirectory(LocalPath.Substring(0, LocalPath.Length - 1));

        if (File.Exists(LocalPath + imgName))
            File.Delete(LocalPath + imgName);
       
        using (FileStream fs = new FileStream(LocalPath + imgName, FileMode.Create))
        {
            fs.Write(downloader.bytes, 0, downloader.bytes.Length);
            fs.Close();
        }
    }
}
