/*
 * Makes mesh-mode particle systems under this object scalable. When any of the three properties is
 * set to a new value, every ParticleSystem in the hierarchy is checked, inactive ones included.
 * Local-space mesh particles that use one of five known shaders get the matching ScalableParticle
 * shader, and a system that already uses a scalable shader is accepted as it is. Each accepted
 * system then gets a RunningParticleScaler that carries this component's sync target, mirror mode
 * and self-rotation flag.
 */
using UnityEngine;

//1. 特效可缩放支持，需要依赖于ParticleSystem粒子系统和ParticleRenderer粒子渲染模式，
// 将材质的Shader设置为ScalableParticle/GroupName(如 Add ...）。

//2. 支持设置SyncScaleWith（与XX同步缩放）
// 添加该组件到Root结点，将需要与其同步缩放的GameObject指定给SyncScaleWith，必需是
// 该Root结点下的一个GameObject。

public class EffectScaler : MonoBehaviour
{
    public const string origin_shadername_add = "Mobile/Particles/Additive";
    public const string origin_shadername_alpha = "Mobile/Particles/Alpha Blended";
    public const string origin_shadername_multiply = "Mobile/Particles/Multiply";
    public const string origin_shadername_aa = "Syrolor/Particle/AA_COL_DO";
    public const string origin_shadername_ab = "Syrolor/Particle/AB_COL_DO";

    public const string replace_shadername_add = "ScalableParticle/Add";
    public const string replace_shadername_alpha = "ScalableParticle/Alpha";
    public const string replace_shadername_multiply = "ScalableParticle/Multiply";
    public const string replace_shadername_aa = "ScalableParticle/AA";
    public const string replace_shadername_ab = "ScalableParticle/AB";

    /// <summary>
    /// Shader.Find results are cached once per process for all instances. A failed lookup leaves
    /// null, so the lookup runs again on the next access.
    /// </summary>
    static Shader mShaderScalableParticleAdd;
    static Shader mShaderScalableParticleAlpha;
    static Shader mShaderScalableParticleMultiply;
    static Shader mShaderScalableParticleAA;
    static Shader mShaderScalableParticleAB;

    [SerializeField]
    Transform syncScaleWith;

    [SerializeField]
    EffectMirrorMode mirrorMode;

    [SerializeField]
    bool enableSelfRoate;

    public static Shader shaderScalableParticleAdd
    {
        get
        {
            if (mShaderScalableParticleAdd == null)
            {
                mShaderScalableParticleAdd = Shader.Find(replace_shadername_add);
            }
            return mShaderScalableParticleAdd;
        }
    }
    public static Shader shaderScalableParticleAlpha
    {
        get
        {
            if (mShaderScalableParticleAlpha == null)
            {
                mShaderScalableParticleAlpha = Shader.Find(replace_shadername_alpha);
            }
            return mShaderScalableParticleAlpha;
        }
    }
    public static Shader shaderScalableParticleMultiply
    {
        get
        {
            if (mShaderScalableParticleMultiply == null)
            {
                mShaderScalableParticleMultiply = Shader.Find(replace_shadername_multiply);
            }
            return mShaderScalableParticleMultiply;
        }
    }
    public static Shader shaderScalableParticleAA
    {
        get
        {
            if (mShaderScalableParticleAA == null)
            {
                mShaderScalableParticleAA = Shader.Find(replace_shadername_aa);
            }
            return mShaderScalableParticleAA;
        }
    }
    public static Shader shaderScalableParticleAB
    {
        get
        {
            if (mShaderScalableParticleAB == null)
            {
                mShaderScalableParticleAB = Shader.Find(replace_shadername_ab);
            }
            return mShaderScalableParticleAB;
        }
    }

    public Transform SyncScaleWith
    {
        get { return syncScaleWith; }
        set
        {
            // The equality check means that assigning the same transform again does not reprocess
            // the particles.
            if (syncScaleWith != value)
            {
                syncScaleWith = value;
                ApplySyncScaleObject();
            }
        }
    }

    public EffectMirrorMode MirrorMode
    {
        get { return mirrorMode; }
        set
        {
            if (mirrorMode != value)
            {
                mirrorMode = value;
                ApplySyncScaleObject();
            }
        }
    }

    public bool EnableSelfRoate
    {
        get { return enableSelfRoate; }
        set
        {
            if (enableSelfRoate != value)
            {
                enableSelfRoate = value;
                ApplySyncScaleObject();
            }
        }
    }

    /// <summary>
    /// This runs only from the three setters. Setting the serialized fields directly, as Unity does
    /// on load, does not run it.
    /// </summary>
    void ApplySyncScaleObject()
    {
        // Passing true includes inactive children, so hidden effects are also prepared.
        ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
        int m = systems.Length;
        for (int i = 0; i < m; i++)
        {
            PreprocessParticle(systems[i]);
        }
    }

    private void PreprocessParticle(ParticleSystem ps)
    {
        // World-space systems are left untouched: they get no shader swap and no scaler.
        if (ps.simulationSpace == ParticleSystemSimulationSpace.World)
            return;

        //Check if this is a mesh particle system
        ParticleSystemRenderer rd = ps.gameObject.GetComponent<ParticleSystemRenderer>();
        // Reading rd.material gives this renderer its own material instance, so the shader swap
        // below does not change the shared material asset.
        if (rd == null || rd.material == null || rd.material.shader == null) { return; }
        if (rd.renderMode != ParticleSystemRenderMode.Mesh) { return; }

        //Replace shader
        Material mat = rd.material;
        string shaderName = mat.shader.name;
        // Names are matched exactly, so "Mobile/Particles/Additive" becomes ScalableParticle/Add.
        // A name already in the ScalableParticle set falls through and keeps its shader, and any
        // other name returns without adding a scaler.
        if (shaderName == origin_shadername_add)
        {
            mat.shader = shaderScalableParticleAdd;
        }
        else if (shaderName == origin_shadername_multiply)
        {
            mat.shader = shaderScalableParticleMultiply;
        }
        else if (shaderName == origin_shadername_alpha)
        {
            mat.shader = shaderScalableParticleAlpha;
        }
        else if (shaderName == origin_shadername_aa)
        {
            mat.shader = shaderScalableParticleAA;
        }
        else if (shaderName == origin_shadername_ab)
        {
            mat.shader = shaderScalableParticleAB;
        }
        else if (shaderName != replace_shadername_aa
            && shaderName != replace_shadername_ab
            && shaderName != replace_shadername_add
            && shaderName != replace_shadername_alpha
            && shaderName != replace_shadername_multiply)
        {
            return;
        }

        // An existing RunningParticleScaler is reused, so repeated applies do not stack
        // components.
        RunningParticleScaler scaler = ps.gameObject.GetComponent<RunningParticleScaler>();
        if (scaler == null)
        {
            // Add scaler
            scaler = ps.gameObject.AddComponent<RunningParticleScaler>();
        }

        // These values are copied on every apply, so the scaler always holds the latest property
        // values.
        scaler.syncScaleWith = syncScaleWith;
        scaler.mirrorMode = mirrorMode;
        scaler.enableSelfRoate = enableSelfRoate;
    }
}
