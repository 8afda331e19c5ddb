/*
 * Builds, for each shadow-casting GameObject, a LightProjector and MeshShadowReceiver pair
 * parented under this object and tracks them in projectInfos, keyed by the caster. A static
 * Instance points at the latest awakened manager and is cleared only by that same instance.
 * Because AddCaster copies light, meshTree, meshTransform, materail and projectorSize into the
 * pair when it is called, later changes to these fields do not reach existing pairs, and casters
 * added before Start may get no light.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class RealTimeShadowManager : MonoBehaviour
{
    public Light light;
    public FastShadowReceiver.MeshTreeBase meshTree;
    public Transform meshTransform;
    public Material materail;
    public Vector3 projectorSize = new Vector3(5.0f, 5.0f, 5.0f);

    private List<ProjectInfo> projectInfos = new List<ProjectInfo>();
    /// <summary>
    /// Links one caster to the projector and receiver objects created for it.
    /// </summary>
    private class ProjectInfo
    {
        public GameObject go;
        public FastShadowReceiver.LightProjector projector;
        public FastShadowReceiver.MeshShadowReceiver receiver;
    }

    public static RealTimeShadowManager Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        if (light == null)
        {
            // Looks only among direct children for one named "light".
            Transform tra = transform.Find("light");
            if (tra != null)
            {
                light = tra.GetComponent<Light>();
            }
        }
    }

    void OnDestroy()
    {
        // Keeps the destruction of an older instance from clearing a newer one.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void AddCaster(GameObject go)
    {
        // A caster already tracked is ignored.
        foreach (ProjectInfo info in projectInfos)
        {
            if (info.go == go)
                return;
        }

        ProjectInfo newInfo = new ProjectInfo();
        newInfo.go = go;
        // Names use the current count, so after removals they can repeat: add two, remove the
        // first, add again, and two projectors are named "projector1".
        newInfo.projector = new GameObject("projector" + projectInfos.Count).AddComponent<FastShadowReceiver.LightProjector>();
        newInfo.receiver = new GameObject("receiver" + projectInfos.Count).AddComponent<FastShadowReceiver.MeshShadowReceiver>();

        newInfo.projector.transform.SetParent(this.transform);
        newInfo.receiver.transform.SetParent(this.transform);

        newInfo.projector.m_targetBounds = new Bounds(Vector3.zero, projectorSize);
        newInfo.projector.m_light = light;
        newInfo.projector.m_target = go.transform;

        newInfo.receiver.meshTransform = meshTransform;
        newInfo.receiver.meshTree = meshTree;
        newInfo.receiver.customProjector = newInfo.projector;
        newInfo.receiver.gameObject.layer = LayerMask.NameToLayer("Background");

        // These generated objects are kept out of saved scenes, which matters since the class also
        // runs in edit mode.
        newInfo.projector.gameObject.hideFlags = HideFlags.DontSave;
        newInfo.receiver.gameObject.hideFlags = HideFlags.DontSave;

        Renderer renderer = newInfo.receiver.GetComponent<Renderer>();
        if (renderer != null)
        {
            renderer.sharedMaterial = materail;
            renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            renderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            renderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
            renderer.receiveShadows = true;
        }

        projectInfos.Add(newInfo);
    }

    public void RemoveCaster(GameObject go)
    {
        foreach (ProjectInfo info in projectInfos)
        {
            // Matches by reference; returning right after Remove ends the loop before the changed
            // list is enumerated again.
            if (info.go == go)
            {
                if (info.receiver != null)
                {
                    UnityEngine.UnityEngineExtends.Destroy(info.receiver.gameObject);
                }
                if (info.projector != null)
                {
                    UnityEngine.UnityEngineExtends.Destroy(info.projector.gameObject);
                }
                projectInfos.Remove(info);

                return;
            }
        }
    }
}
