/*
 * Takes a screenshot when the component starts and displays it in a RawImage. Start begins a
 * coroutine that requests a capture into the ScreenShot folder under the document path, waits for
 * the file to appear, loads it through WWW, and assigns the resulting texture to ShowTexture and
 * the RawImage.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIPageBlur : MonoBehaviour
{
    private const int range = 7;
    private const int halfrange = 4;
    private bool mCanReadTex;
    public Texture2D ShowTexture;
    public RawImage texture;
    private Color[,] mResultColor;

    private static string LocalPath
    {
        get { return Platform.DocumentPath + "/ScreenShot"; }
    }

    private static string FilePath
    {
        get { return Platform.DocumentPath + "/ScreenShot/BlurSource"; }
    }

    void Start()
    {
        // A screen-sized placeholder that is replaced once the captured file loads.
        ShowTexture = new Texture2D(Screen.width, Screen.height);
        StartCoroutine(BlurTexture());
    }

    private IEnumerator BlurTexture()
    {
        CaptureScreenShot();
        // The capture is taken at end of frame and written afterwards, so the file is polled once
        // per frame until it exists.
        yield return new WaitForEndOfFrame();
        while (!File.Exists(FilePath))
        {
            yield return 0;
        }
        WWW www = new WWW("file://" + FilePath);
        while (!www.isDone)
        {
            yield return 0;
        }
        // On error the WWW is released and no texture is assigned.
        if (www.error != null)
        {
            Log.d("error");
            ConfigData.ReleaseWWW(www);
            yield break;
        }
        ShowTexture = www.texture;
        texture.texture = ShowTexture;
        ConfigData.ReleaseWWW(www);
    }

    void OnEnabled()
    {
        Log.d("sdasasa");
    }

    private void ApplyColor(Texture2D tex)
    {
        for (int i = 0; i < tex.height; i++)
        {
            for (int j = 0; j < tex.width; j++)
            {
                tex.SetPixel(i, j, mResultColor[i, j]);
            }
        }
        tex.Apply();
    }

    private void CaptureScreenShot()
    {
        // The ScreenShot folder is created first so that the capture has a directory to write
        // into.
        if (!Directory.Exists(LocalPath))
        {
            Directory.CreateDirectory(LocalPath);
        }
        Application.CaptureScreenshot(FilePath);
    }
}
