/*
 * Reference-counts one shared RenderTexture. The first RefSharedRenderTexture creates it and binds
 * it, with material, to renderTargetRawImage, and the UnRef that brings the count to zero unbinds
 * and destroys it. renderTargetRawImage, material and renderTextureWidth must be set before the
 * creating call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PostEffectHelper
{
    public static RawImage renderTargetRawImage;
    public static Material material;
    static RenderTexture sharedRenderTexture;
    public static int renderTextureWidth = 640;
    static int sharedRenderTextureRefCount;
    public PostEffectHelper()
    { }

    public static void RefSharedRenderTexture(float aspect = 0.0f)
    {
        sharedRenderTextureRefCount++;
        if (sharedRenderTexture == null)
        {
            if (aspect == 0)
            {
                aspect = 1f * Screen.width / Screen.height;
            }

            // For example, on a 1920x1080 screen with width 640, the aspect is 1.778 and the
            // height is RoundToInt(360) = 360.
            int width = renderTextureWidth <= Screen.width ? renderTextureWidth : Screen.width;
            int height = Mathf.RoundToInt(width / aspect);
            sharedRenderTexture = new RenderTexture(width, height, 16);
            sharedRenderTexture.hideFlags = HideFlags.DontSave;

            if (renderTargetRawImage != null)
            {
                renderTargetRawImage.texture = sharedRenderTexture;
                renderTargetRawImage.material = material;
                renderTargetRawImage.gameObject.SetActive(true);
            }
        }
    }

    public static void UnRefSharedRenderTexture()
    {
        sharedRenderTextureRefCount--;
        // The texture is destroyed only when the last reference is released, so every Ref call
        // needs a matching UnRef.
        if (sharedRenderTextureRefCount <= 0)
        {
            if (renderTargetRawImage != null)
            {
                renderTargetRawImage.texture = null;
                renderTargetRawImage.material = null;
                renderTargetRawImage.gameObject.SetActive(false);
            }
            GameObject.DestroyImmediate(sharedRenderTexture);
            sharedRenderTexture = null;
        }
    }

    public static RenderTexture SharedRenderTexture { get { return sharedRenderTexture; } }
}
