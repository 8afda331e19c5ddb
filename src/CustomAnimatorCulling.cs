/*
 * Switches animators on and off by camera visibility through a Unity CullingGroup. RegisterCulling
 * objects add Target entries to the static list; Start snapshots that list into bounding spheres,
 * and Update rebuilds the snapshot, at most once a second, when the list's count differs from it.
 * Visibility events enable or disable the matching animator, and disabling this component turns
 * every registered animator off.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(Camera))]
public class CustomAnimatorCulling : MonoBehaviour
{
    private CullingGroup group;
    private Target[] groupTargets;
    private float fLastCheckTime;

    public class Target
    {
        /// <summary>
        /// The sphere stays at the position passed in, with radius 1, and does not follow later
        /// movement.
        /// </summary>
        public Target(GameObject obj, Transform trans)
        {
            const float size = 1f;
            bound = new BoundingSphere(trans.position, size);
            animator = obj.GetComponent<Animator>();
        }

        public BoundingSphere bound { get; private set; }
        public Animator animator { get; private set; }
    }

    /// <summary>
    /// Shared by all instances; RegisterCulling adds and removes entries. Culling event indices are
    /// positions in groupTargets, the copy of this list taken when the spheres were last set.
    /// </summary>
    public static List<Target> targets = new List<Target>();

    void Awake()
    {
        group = new CullingGroup();
        group.targetCamera = GetComponent<Camera>();
    }

    void Start()
    {
        RebuildGroup();
    }

    void RebuildGroup()
    {
        groupTargets = targets.ToArray();
        group.SetBoundingSpheres(groupTargets.Select(c => c.bound).ToArray());
        group.SetBoundingSphereCount(groupTargets.Length);
    }

    void OnEnable()
    {
        group.onStateChanged += OnChange;
    }

    void OnDisable()
    {
        group.onStateChanged -= OnChange;
        DisableAllTargets();
    }

    void OnDestroy()
    {
        group.Dispose();
    }

    void Update()
    {
        var nowTime = Time.time;
        float dt = nowTime - fLastCheckTime;
        // fLastCheckTime starts at 0, so at Time.time 0.6 the check is skipped and at 1.2 it runs.
        if (dt < 1f)
            return;

        fLastCheckTime = Time.time;

        // Only the count is compared, so a list with the same count but different entries keeps
        // the old snapshot.
        if (targets.Count == groupTargets.Length)
            return;

        RebuildGroup();
    }

    void OnChange(CullingGroupEvent ev)
    {
        Target tar = groupTargets[ev.index];
        tar.animator.enabled = ev.isVisible;
    }

    void DisableAllTargets()
    {
        for(int i = 0; i < targets.Count; i++)
        {
            targets[i].animator.enabled = false;
        }
    }
}
