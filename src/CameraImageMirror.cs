/*
 * Renders the attached camera into a render texture shared through PostEffectHelper, and hands
 * that helper one lazily created mirror material. The component turns itself off in Start when
 * image effects or the shader are unsupported. OnEnable takes a reference on the shared texture
 * and OnDisable gives it back, so the two calls stay paired.
 */
using UnityEngine;

/// <summary>
/// 让相机镜面渲染
/// </summary>

public class CameraImageMirror : MonoBehaviour
{
    private static Material m_Material;
    private static Material material
    {
        get
        {
            if (m_Material == null)
            {
                m_Material = new Material(Shader.Find("Custom/MirrorImage"));
                // DontSave keeps this runtime material out of saved scenes; the static field
                // shares one instance across every mirror camera.
                m_Material.hideFlags = HideFlags.DontSave;
            }
            return m_Material;
        }
    }

    private Camera c;
    /// <summary>
    /// Lets OnDisable release only a reference that OnEnable actually took.
    /// </summary>
    private bool hasRenderTextureRef = false;
    // Use this for initialization
    protected void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        if (material.shader == null || !material.shader.isSupported)
        {
            enabled = false;
            return;
        }
        if (c == null)
            c = GetComponent<Camera>();
    }

    void OnEnable()
    {
        if (c == null)
            c = GetComponent<Camera>();

        if (c != null)
        {
            PostEffectHelper.material = material;
            PostEffectHelper.RefSharedRenderTexture(c.aspect);
            hasRenderTextureRef = true;

            c.targetTexture = PostEffectHelper.SharedRenderTexture;
        }
    }

    protected void OnDisable()
    {
        if (c.targetTexture != null)
            c.targetTexture = null;
        if (hasRenderTextureRef)
        {
            PostEffectHelper.UnRefSharedRenderTexture();
        }
    }
}
