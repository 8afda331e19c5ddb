/*
 * Calls Replay on the object's SkeletonAnimation on every enable except the first, so reactivating
 * the object restarts it.
 */
using UnityEngine;
using Spine.Unity;
public class AutoReplaySkeletonAnimation : MonoBehaviour
{
    private bool firstEnable = true;
    void OnEnable()
    {
        if (firstEnable)
        {
            firstEnable = false;
        }
        else
        {
            SkeletonAnimation sa = gameObject.GetComponent<SkeletonAnimation>();
            if (sa != null)
            {
                sa.Replay();
            }
        }
    }
}
