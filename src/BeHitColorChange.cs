/*
 * Tints every SkinnedMeshRenderer under the object for a set time each time the component is
 * enabled. OnEnable turns on the shader's hit flag and sets its color, Update counts time and
 * disables the component once time is reached, and OnDisable turns the flag off. Enabling it again
 * restarts the timer.
 */
using UnityEngine;

/// <summary>
/// 用于状态的显示，被击中后的颜色变化，会和其他持续性的颜色发生混叠
/// </summary>
public class BeHitColorChange : MonoBehaviour {

    public float time;
    public Color color;

    private float mPlayTime;

    private SkinnedMeshRenderer[] mRenderers;

	// Use this for initialization
	void Start () {
        mRenderers = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();

	}

    void OnEnable()
    {
        mPlayTime = 0f;
        // OnEnable runs before Start, so on the first enable the renderers are fetched here.
        if(mRenderers == null)
        {
            mRenderers = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        }
        if (mRenderers != null)
        {
            for (int i = 0; i < mRenderers.Length; i++)
            {
                if (mRenderers[i] != null && mRenderers[i].material != null)
                {
                    // In Unity, reading material gives each renderer its own material instance, so
                    // shared materials are left unchanged.
                    mRenderers[i].material.SetFloat("_BeHited", 1f);
                    mRenderers[i].material.SetColor("_EffectColor", color);
                }
            }
        }
    }

    void OnDisable()
    {
        if (mRenderers != null)
        {
            for (int i = 0; i < mRenderers.Length; i++)
            {
                if (mRenderers[i] != null && mRenderers[i].material != null)
                {
                    mRenderers[i].material.SetFloat("_BeHited", 0f);
                }
            }
        }
    }

	// Update is called once per frame
	void Update () {
        mPlayTime += Time.deltaTime;
        // With time 0.2, the tint lasts until the first frame on which the summed deltaTime
        // reaches 0.2. Disabling then calls OnDisable, which turns the hit flag off.
        if (mPlayTime >= time)
        {
            enabled = false;
        }
	}
}
