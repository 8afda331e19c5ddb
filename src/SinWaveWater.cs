/*
 * Animates a wave shader each frame, computing wrapped offsets from time since level load and the
 * material's own WaveSpeed and _WaveScale values.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[ExecuteInEditMode]
public class SinWaveWater : MonoBehaviour
{
	/// <summary>
	/// Taken from a UI Image if one is present, otherwise from the renderer's sharedMaterial, so
	/// changes made through the renderer path go to the shared asset.
	/// </summary>
	Material mMat;
    // Use this for initialization
    void Start()
    {
        Renderer r = GetComponent<Renderer>();
        Image image = GetComponent<Image>();
        if (image != null)
        {
            mMat = image.material;
        }
        else if (r != null)
        {
            mMat = GetComponent<Renderer>().sharedMaterial;
        }
    }

    public Vector2 PosOffset = Vector2.zero;
    float fresnelFactor = 0.45f;


    void Update()
    {
        if (mMat == null)
        {
            return;
        }

        Vector4 speed = mMat.GetVector("WaveSpeed");
        float scale = mMat.GetFloat("_WaveScale");
        // The z and w scales are 0.4 and 0.45 of the base scale.
        Vector4 WaveScale = new Vector4(scale, scale, scale*0.4f, scale * 0.45f);

        // IEEERemainder wraps each product into [-0.5, 0.5]; e.g. speed.x 1.8, scale 1 and 30 s
        // give t 1.5 and a product of 2.7, which becomes -0.3. Only x and y then add PosOffset.
        double t = Time.timeSinceLevelLoad / 20.0;
        Vector4 WaveOffset = new Vector4((float)Math.IEEERemainder(speed.x * WaveScale.x * t, 1.0f) + PosOffset.x,
                                         (float)Math.IEEERemainder(speed.y * WaveScale.y * t, 1.0f) + PosOffset.y,
                                         (float)Math.IEEERemainder(speed.z * WaveScale.z * t, 1.0f),
                                         (float)Math.IEEERemainder(speed.w * WaveScale.w * t, 1.0f));

        mMat.SetVector("_WaveOffset", WaveOffset);
        mMat.SetVector("_WaveScale4", WaveScale);
        mMat.SetFloat("_FresnelFactor", fresnelFactor);
    }
}
