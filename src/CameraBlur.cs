/*
 * Runs each rendered camera frame through a material built from the shader named
 * Custom/CameraGrey. Start looks the shader up and creates the material, and OnRenderImage applies
 * it.
 */
using UnityEngine;
[RequireComponent(typeof(Camera))]
public class CameraBlur : MonoBehaviour
{
    public Shader mBlur;
    public Material mMaterial;

    void Start ()
    {
        mBlur = Shader.Find(@"Custom/CameraGrey");
        if(mBlur != null)
        {
            mMaterial = new Material(mBlur);
        }
    }

    void OnRenderImage(RenderTexture sourceTex, RenderTexture destTex)
    {
        // If the shader lookup failed, the frame is still copied to the destination unchanged, so
        // the camera output never goes blank.
        if(mMaterial != null)
        {
            Graphics.Blit(sourceTex, destTex, mMaterial);
        }
        else
        {
            Graphics.Blit(sourceTex, destTex);
        }
    }

    void Update ()
    {
		
	}
}
