/*
 * Shows and hides a fixed set of transforms by camera visibility through a Unity CullingGroup.
 * Start builds one sphere of cullingRadius per target at its current position. It deactivates
 * every non-null target and then subscribes, so each target stays hidden until the group reports
 * it visible and afterwards follows visibility changes. Positions are read once, so moving a
 * target later does not move its sphere.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CustomParticleCulling : MonoBehaviour
{
    public Transform[] targets;
    public Camera targetCam;
    CullingGroup m_CullingGroup;

    public float cullingRadius = 2f;

    void Start()
    {
        m_CullingGroup = new CullingGroup();
        m_CullingGroup.targetCamera = targetCam == null ? Camera.main : targetCam;

        if (targets != null)
        {
            List<BoundingSphere> bss = new List<BoundingSphere>();
            for (int i = 0; i < targets.Length; i++)
            {
                Transform tf = targets[i];
                if (tf != null)
                {
                    bss.Add(new BoundingSphere(tf.position, cullingRadius));
                    tf.gameObject.SetActive(false);
                }
                else
                {
                    // Placeholder keeps sphere indices aligned with target indices.
                    bss.Add(new BoundingSphere(Vector3.zero, 0f));
                }
            }
            m_CullingGroup.SetBoundingSpheres(bss.ToArray());
            // The count equals targets.Length because null entries also received a sphere.
            m_CullingGroup.SetBoundingSphereCount(targets.Length);
        }

        m_CullingGroup.onStateChanged += OnStateChanged;
    }

    void OnDestroy()
    {
        targets = null;
        if (m_CullingGroup != null)
        {
            m_CullingGroup.Dispose();
        }
    }

    void OnStateChanged(CullingGroupEvent e)
    {
        Transform tf = targets[e.index];
        if (tf == null)
        {
            return;
        }

        tf.gameObject.SetActive(e.isVisible);
    }
}
