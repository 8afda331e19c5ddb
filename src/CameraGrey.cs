/*
 * Same pass-through as the camera effect component: Start builds a material from the
 * Custom/CameraGrey shader, and OnRenderImage blits each frame through it when it exists.
 */
using UnityEngine;

public class CameraGrey : MonoBehaviour
{
    public Shader mBlur;
    public Material mMaterial;
   
    void Start()
    {
        mBlur = Shader.Find(@"Custom/CameraGrey");
        if (mBlur != null)
        {
            mMaterial = new Material(mBlur);
        }
    }

    void OnRenderImage(RenderTexture sourceTex, RenderTexture destTex)
    {
        if (mMaterial != null)
        {
            Graphics.Blit(sourceTex, destTex, mMaterial);
        }
        else
        {
            Graphics.Blit(sourceTex, destTex);
        }
    }

    void Update()
    {

    }
}
