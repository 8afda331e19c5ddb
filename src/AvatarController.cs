/*
 * Drives a character model's rendering state. Start gathers all skinned and plain mesh renderers
 * under the object, inactive ones included. Initialize, given the avatar's config data, finds the
 * head, body and weapon child nodes for the model's rig layout and applies the configured scale
 * and scene shader. The gathered renderer array is shared by the bounds calculation and by the
 * setters that push one material property to every renderer. Face expressions go either through
 * the combined-mesh component or through a texture offset on the head mesh, both looked up in
 * FaceLookConfig. Destroying the component clears its references, and disabling it resets hit
 * flash and local position.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;



public class AvatarController : MonoBehaviour
{

    public delegate void AvatarLoadCallback(AvatarController controller);
    private Dictionary<string, AnimationClip> m_CameraAnimationClip;
    public Dictionary<string, AnimationClip> CameraAnimationClip
    {
        get { return m_CameraAnimationClip; }
    }

    /// <summary>
    /// Set by Initialize. SetFaceLook and SetDynamicTextures read its id and texture names, so they
    /// need Initialize to have run first.
    /// </summary>
    private AvatarData mConfigData;
    protected PlayerActor mActor;
    protected Animator mAnimator;
    protected CombineSkinnedMeshes mCombineSkinnedMesh; //合并的骨骼
    protected GameObject mHeadMeshGo;
    protected GameObject mBodyMeshGo;
    protected GameObject mLeftWeaponGo;
    protected GameObject mRightWeaponGo;
    private int mLastTriggerNameHash;
    private float mLastTriggerTime;

    public PlayerActor Actor
    {
        get
        {
            return mActor;
        }
        set
        {
            mActor = value;
        }
    }

    /// <summary>
    /// Rig layout chosen in Initialize from whether a "face" or a "head" child exists; it decides
    /// which node names are searched.
    /// </summary>
    protected AvatarVersion mAvatarVersion;

    private RoleData m_Data;
    private WEAPON_TYPE m_WeaponType;
    /// <summary>
    /// Skinned renderers first, then mesh renderers. It is filled in Start and stays null until
    /// then, so UpdateBounds and the material setters return without doing anything before Start.
    /// </summary>
    private Renderer[] savedMeshRenders;
    private List<Texture2D> m_Texture;
    private Dictionary<string, AnimationClip> m_AnimationClip;
    private bool m_Loop;
    private bool doingAttackShake;

    //---------------------------------------------------------------------------------
    //                                  MonoBehaviour
    //---------------------------------------------------------------------------------

    void Awake()
    {
        // Fetched in Awake so the Animator property is usable before Start runs.
        mAnimator = GetComponent<Animator>();
        mAnimator.logWarnings = false;
    }

    // Use this for initialization
    void Start()
    {
       
        mCombineSkinnedMesh = GetComponent<CombineSkinnedMeshes>();
        //收集所有需要受击闪烁的mesh render
        var ske = this.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        var mesh = this.GetComponentsInChildren<MeshRenderer>(true);
        // Sized to hold both arrays: 3 skinned and 2 mesh renderers give 5 slots, with the mesh
        // renderers starting at index 3.
        savedMeshRenders = new Renderer[ske.Length + mesh.Length];
        ske.CopyTo(savedMeshRenders, 0);
        mesh.CopyTo(savedMeshRenders, ske.Length);

        // Must follow the array fill, since UpdateBounds returns early while the array is null.
        UpdateBounds();

        // Objects whose name contains "_heroshow", in any letter case, keep their own shaders; the
        // others get the scene's configured shader when a SceneSetting exists.
        if (!base.name.ToLower().Contains("_heroshow")
			&& SceneSetting.Instance != null)
        {
            SceneSetting.Instance.SetConfigShader(transform.transform, false);
        }
    }

    public CombineSkinnedMeshes CombinedSkinnedMesh
    {
        get { return mCombineSkinnedMesh; }
    }

    private Fighter mFighter;
    public Fighter Fighter
    {
        get
        {
            // Looked up on the parent and cached; until a Fighter is found, each get repeats the
            // lookup.
            if (mFighter == null)
            {
                mFighter = transform.parent.GetComponent<Fighter>();
            }
            return mFighter;
        }
    }

    void OnDestroy()
    {
        // Releases references when the component is destroyed; Dispose ignores repeat calls.
        Dispose();
    }
    /// <summary>
    /// Needs the model's children to be in place. It picks the rig layout, caches the head, body
    /// and weapon nodes, scales the model and applies the scene shader.
    /// </summary>
    public void Initialize(AvatarData avatarData)
    {
        mConfigData = avatarData;
        Transform node = transform.Find("face");
        if (transform.Find("face") != null)
        {
            mAvatarVersion = AvatarVersion.AvatarVersion_Body_Face;
        }
        else if (transform.Find("head") != null)
        {
            mAvatarVersion = AvatarVersion.AvatarVersion_Body_Head;
        }

        if (mAvatarVersion == AvatarVersion.AvatarVersion_Body_Head)
        {
            node = transform.Find("head");
            if (node != null)
                mHeadMeshGo = node.gameObject;

            node = transform.Find("body");
            if (node != null)
                mBodyMeshGo = node.gameObject;

            // Prop1 is the right-hand attachment. It is looked up under the Bip01 rig name first
            // and then under Bip001.
            node = transform.Find("Bip01/Bip01 Prop1");
            if (node == null)
            {
                node = transform.Find("Bip001/Bip001 Prop1");
            }
            if (node != null)
                mRightWeaponGo = node.gameObject;

            // Same two-name lookup for the left-hand Prop2 node.
            node = transform.Find("Bip01/Bip01 Prop2");
            if (node == null)
            {
                node = transform.Find("Bip001/Bip001 Prop2");
            }
            if (node != null)
                mLeftWeaponGo = node.gameObject;

        }
        else if (mAvatarVersion == AvatarVersion.AvatarVersion_Body_Face)
        {
            node = transform.Find("face");
            if (node != null)
                mHeadMeshGo = node.gameObject;

            node = transform.Find("body");
            if (node != null)
                mBodyMeshGo = node.gameObject;

            // The left weapon defaults to a child named "weapon" unless the config names another
            // node; if the node is not found, the reference is cleared.
            string nodeName = "weapon";
            if (!string.IsNullOrEmpty(mConfigData.leftWeaponNode))
            {
                nodeName = mConfigData.leftWeaponNode;
            }
            node = transform.Find(nodeName);
            if (node != null)
                mLeftWeaponGo = node.gameObject;
            else
                mLeftWeaponGo = null;
          
            // A right weapon exists only when the config names its node. With no name the
            // reference is cleared, and a named node that isn't found leaves the earlier value in
            // place.
            if (!string.IsNullOrEmpty(mConfigData.rightWeaponNode))
            {
               
                node = transform.Find(mConfigData.rightWeaponNode);
                if (node != null)
                {
                     mRightWeaponGo = node.gameObject;
                }
        
            }
            else
            {
                mRightWeaponGo = null;
            }
        }


        // Scales only when the value is positive and not 1. A scale of 1.5 turns a localScale of
        // (1,1,1) into (1.5,1.5,1.5), while 0, negative values or 1 leave it unchanged.
        if ((mConfigData.scale > 0) && (Mathf.Abs(mConfigData.scale - 1.0f) > Mathf.Epsilon))
        {
            gameObject.transform.localScale *= mConfigData.scale;
        }

        // Applied here as well as in Start, and here without the "_heroshow" name check.
        if (SceneSetting.Instance != null)
        {
            SceneSetting.Instance.SetConfigShader(transform.transform, false);
        }
    }


    /// <summary>
    /// With an enabled combined mesh, only actors whose face type is 2 change face; the call passes
    /// the look's integer value minus one, so look 1 gives face 0. Other face types do nothing.
    /// Without combining, the head mesh's main texture is shifted to the offset FaceLookConfig
    /// gives for this actor and look. That path returns early when there is no head mesh, renderer
    /// or material.
    /// </summary>
    public void SetFaceLook(AvatarFaceLook look)
    {
        if (mCombineSkinnedMesh != null && mCombineSkinnedMesh.EnableCombined)
        {
			int type = FaceLookConfig.Instance.GetFaceType(mConfigData.id);
			if (type == 2)
            {
                mCombineSkinnedMesh.ChangeFace((int)look - 1);
            }
        }
        else
        {
            if (mHeadMeshGo == null)
                return;
            SkinnedMeshRenderer renderer = mHeadMeshGo.GetComponent<SkinnedMeshRenderer>();
            if (renderer == null || renderer.material == null)
                return;
            renderer.material.mainTextureOffset = FaceLookConfig.Instance.GetFaceTexOffset(mConfigData.id, look);
        }
    }

    public void Changeface(string name)
    {
     

    }

    /// <summary>
    /// Each read recomputes the box from the current renderer bounds.
    /// </summary>
    Bounds mBound = new Bounds();
    public Bounds Bound
    {
        get
        {
            UpdateBounds();

            return mBound;
        }
    }


    /// <summary>
    /// Starts as a zero-size box at the object's pivot and grows to enclose each renderer's world
    /// bounds. The result therefore always contains the pivot, even when the meshes sit elsewhere.
    /// Destroyed renderers are skipped by the null check.
    /// </summary>
    public void UpdateBounds()
    {
        if (savedMeshRenders == null)
        {
            return;
        }
        mBound.center = this.transform.position;
        mBound.size = Vector3.zero;
        for (int i = 0; i < savedMeshRenders.Length; i++)
        {
            if (savedMeshRenders[i] != null)
			{
                mBound.Encapsulate(savedMeshRenders[i].bounds);
            }
        }


    }

    /// <summary>
    /// Returns false and leaves the material untouched when there is no SceneSetting, no shader
    /// config, or the named shader can't be found. Otherwise it swaps the shader, writes every
    /// configured float and then every color argument in list order, and returns true.
    /// </summary>
    bool SetMaterialShader(Material m)
    {
        if (SceneSetting.Instance == null)
        {
            return false;
        }
        ShaderConfig mShaderConfig = SceneSetting.Instance.shaderConfig;

        if (mShaderConfig == null)
        {
            return false;
        }
        Shader s = Shader.Find(mShaderConfig.name);

        if (s == null)
        {
            return false;
        }
        m.shader = s;
        int count = mShaderConfig.floatArgs.Count;
        for (int i = 0; i < count; i++)
        {
            m.SetFloat(mShaderConfig.floatArgs[i].name, mShaderConfig.floatArgs[i].v);
        }
        count = mShaderConfig.colorArgs.Count;
        for (int i = 0; i < count; i++)
        {
            m.SetColor(mShaderConfig.colorArgs[i].name, mShaderConfig.colorArgs[i].v);
        }

        return true;
    }

    /// <summary>
    /// On by default.
    /// </summary>
    private bool enableAttackShake = true;
    public bool EnableAttackShake
    {
        get { return enableAttackShake; }
        set { enableAttackShake = value; }
    }

  

    /// <summary>
    /// Coroutine that waits a frame, sets the float for the elapsed fraction of duration, and
    /// repeats while less than duration has passed. Time is counted with unscaled delta, so a time
    /// scale of zero doesn't stall it; a duration of 0 or less sets nothing. With duration 1 and
    /// 0.25 s frames, the fractions written are 0, 0.25, 0.5 and 0.75.
    /// </summary>
    IEnumerator ChangeMaterialValue(Material material, string argName, float from, float to, float duration)
    {
        float changeTime = 0;
        while (changeTime < duration)
        {
            yield return 1;
            material.SetFloat(argName, Mathf.Lerp(from, to, changeTime / duration));
            changeTime += Time.unscaledDeltaTime;
        }
    }

    /// <summary>
    /// Color counterpart of ChangeMaterialValue, with the same frame timing.
    /// </summary>
    IEnumerator ChangeMaterialColor(Material material, string argName, Color from, Color to, float duration)
    {
        float changeTime = 0;
        while (changeTime < duration)
        {
            yield return 1;
            material.SetColor(argName, Color.Lerp(from, to, changeTime / duration));
            changeTime += Time.unscaledDeltaTime;
        }
    }

    /// <summary>
    /// Sets one color property on the material of each stored renderer, skipping destroyed
    /// renderers and those without a material. It does nothing before Start has filled the array.
    /// </summary>
    public void SetMaterialsColor(string argName, Color to)
    {
        if (savedMeshRenders == null)
        {
            return;
        }
        for (int i = 0; i < savedMeshRenders.Length; i++)
        {
            Renderer r = savedMeshRenders[i];
            if (r == null || r.material == null)
                continue;
            Material material = r.material;
            material.SetColor(argName, to);
        }
    }

    /// <summary>
    /// Float counterpart of SetMaterialsColor; ResetAvatar uses it to clear "_BeHited".
    /// </summary>
    public void SetMaterialsValue(string argName, float to)
    {
        if (savedMeshRenders == null)
        {
            return;
        }
        for (int i = 0; i < savedMeshRenders.Length; i++)
        {
            Renderer r = savedMeshRenders[i];
            if (r != null && r.material != null)
            {
                r.material.SetFloat(argName, to);
            }
        }
    }


    private Texture2D dynamicBodyTexture;
    private Texture2D dynamicHeadTexture;
    private Texture2D dynamicWeaponTexture;
    /// <summary>
    /// Matches each incoming Texture2D by name against the config's body, head and weapon texture
    /// names. One texture may fill several slots, a later match overwrites an earlier one, and
    /// textures that aren't Texture2D are ignored. Needs Initialize to have set the config.
    /// </summary>
    public void SetDynamicTextures(Texture[] texes)
    {
        Texture2D tex;
        string name;
        foreach (var texture in texes)
        {
            tex = texture as Texture2D;
            if (tex == null)
                continue;
            name = tex.name;

            if (name == mConfigData.bodyTexture)
            {
                dynamicBodyTexture = tex;
            }
            if (name == mConfigData.headTexture)
            {
                dynamicHeadTexture = tex;
            }
            if (name == mConfigData.weaponTexture)
            {
                dynamicWeaponTexture = tex;
            }
        }
    }

    private Texture2D DynamicBodyTexture
    {
        get
        {
            return dynamicBodyTexture;
        }
    }

    /// <summary>
    /// Head and weapon textures fall back to the body texture when no texture of their own was
    /// matched.
    /// </summary>
    private Texture2D DynamicHeadTexture
    {
        get
        {
            return dynamicHeadTexture == null ? dynamicBodyTexture : dynamicHeadTexture;
        }
    }

    private Texture2D DynamicWeaponTexture
    {
        get
        {
            return dynamicWeaponTexture == null ? dynamicBodyTexture : dynamicWeaponTexture;
        }
    }


    public Animator Animator
    {
        get
        {
            return mAnimator;
        }
    }

    private int currentUpdateCount = 0;
    /// <summary>
    /// Counts FixedUpdate calls, one per physics step while the component is enabled.
    /// </summary>
    void FixedUpdate()
    {
        currentUpdateCount++;
    }


    /// <summary>
    /// Set by the first Dispose so that later calls return at once.
    /// </summary>
    bool mDisposed = false;
    void Dispose()
    {
        if (mDisposed)
        {
            return;
        }
        mDisposed = true;
        mConfigData = null;
        mActor = null;
        mHeadMeshGo = null;
        mBodyMeshGo = null;
        mLeftWeaponGo = null;
        mRightWeaponGo = null;
        dynamicBodyTexture = null;
        dynamicHeadTexture = null;
        dynamicWeaponTexture = null;
        if(m_AnimationClip!=null)
        {
            m_AnimationClip.Clear();
            m_AnimationClip = null;
        }
        if (m_CameraAnimationClip != null)
        {
            m_CameraAnimationClip.Clear();
            m_CameraAnimationClip = null;
        }
    }

    private int currentFactLookIdx = -1;
    private Vector2[] faceLookOffsets;
    private Vector2[] FaceLookOffsets
    {
        get
        {
            if (faceLookOffsets == null)
            {
                faceLookOffsets = new Vector2[]
            {
                new Vector2(0f, 0f),
                new Vector2(0f, -0.33333f),
                new Vector2(-0.6666f, -0.66666f),
                new Vector2(-0.3333f, -0.6666f),
            };
            }
            return faceLookOffsets;
        }
    }

    /// <summary>
    /// Disabling clears the hit-flash value, puts the model back at its parent's origin and ends
    /// any attack shake, so a re-enabled avatar starts from a neutral state.
    /// </summary>
    void OnDisable()
    {
        ResetAvatar();
    }

    void ResetAvatar()
    {
        SetMaterialsValue("_BeHited", 0);
        transform.localPosition = Vector3.zero;
        doingAttackShake = false;
    }
}
