/*
 * Toggles an ocean object from the visibility of marker transforms tracked by a Unity
 * CullingGroup. Start builds a sphere for each entry that has a target and records in
 * m_SphereToEntry which entry each sphere came from. When a sphere becomes visible within 30 units
 * of targetCam, the ocean's active state is set to that entry's vis flag. A sphere becoming
 * invisible changes nothing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CustomWaterCulling : MonoBehaviour {

    [Serializable]
    public struct stCullingWater {
        public float cullingRadius;
        public Transform target;
        public bool vis;
    }

    public stCullingWater[] cullingTrans;
    public Transform ocean;
    public Camera targetCam;
    private CullingGroup m_CullingGroup;
    /// <summary>
    /// Maps sphere index to cullingTrans index. With entries [null, A, B] the spheres are [A, B],
    /// so sphere 1 maps to entry 2.
    /// </summary>
    private List<int> m_SphereToEntry = new List<int>();

    void Start() {
        m_CullingGroup = new CullingGroup ();
        m_CullingGroup.targetCamera = targetCam == null ? Camera.main : targetCam;

        List<BoundingSphere> bss = new List<BoundingSphere>();
        if(cullingTrans != null)
        {
            for (int i = 0; i < cullingTrans.Length; i++)
            {
                if (cullingTrans[i].target != null)
                {
                    bss.Add(new BoundingSphere(cullingTrans[i].target.position, cullingTrans[i].cullingRadius));
                    m_SphereToEntry.Add(i);
                }
            }
        }

        m_CullingGroup.SetBoundingSpheres (bss.ToArray ());
        m_CullingGroup.SetBoundingSphereCount (bss.Count);

        m_CullingGroup.onStateChanged += OnStateChanged;
    }

    void OnDestroy() {
        if (m_CullingGroup != null) {
            m_CullingGroup.Dispose ();
        }
    }

    void OnStateChanged(CullingGroupEvent e) {
        // Start falls back to Camera.main, but events are ignored here unless targetCam itself is
        // assigned.
        if (ocean == null || targetCam == null)
        {
            return;
        }

        stCullingWater cullingSetting = cullingTrans[m_SphereToEntry[e.index]];

        float dis = Vector3.Distance(targetCam.transform.position, cullingSetting.target.position);
        if(dis > 30)
        {
            return;
        }

        if(e.isVisible)
        {
            ocean.gameObject.SetActive(cullingSetting.vis);
        }
    }
}
