using UnityEngine;

/// <summary>
/// 改变下面动画播放速度
/// </summary>
public class ChildrenAnimatorSpeed : MonoBehaviour {
    public float speed = 1.0f;
	// Use this for initialization
	void Start () {
        Animator[] allAni = GetComponentsInChildren<Animator>();
        foreach(Animator animator in allAni)
        {
            animator.speed = speed;
        }
	}

    /// <summary>
    /// Inactive children are skipped by GetComponentsInChildren, so they keep their speed until the
    /// next enable.
    /// </summary>
    void OnEnable()
    {
        Animator[] allAni = GetComponentsInChildren<Animator>();
        foreach (Animator animator in allAni)
        {
            animator.speed = speed;
        }
    }

	// Update is called once per frame
	void Update () {
        
	}
}
