/*
 * Keeps an object at its target's position each frame, in the editor too, and can also copy the
 * target's angles and scale. When the target is a RectTransform, this object's pivot is rewritten.
 * The point alignMyPivot on this rect then lands on the point alignTargetPivot on the target rect
 * once the positions match.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoFollow : MonoBehaviour
{
    public Transform followTarget;
    public bool enableFollowAngles;
    public bool enableFollowScale;
    public Vector2 alignTargetPivot = 0.5f * Vector2.one;
    public Vector2 alignMyPivot = 0.5f * Vector2.one;

    void Update()
    {
        if (followTarget != null)
        {
            var srcRt = followTarget as RectTransform;
            if (srcRt != null)
            {
                var myRt = transform as RectTransform;
                var w1 = srcRt.rect.width * srcRt.localScale.x;
                var h1 = srcRt.rect.height * srcRt.localScale.y;
                var w2 = myRt.rect.width * myRt.localScale.x;
                var h2 = myRt.rect.height * myRt.localScale.y;
                // dp1 is the target's pivot measured from its lower-left corner in scaled size.
                var dp1 = new Vector2(
                    srcRt.pivot.x * w1,
                    srcRt.pivot.y * h1);

                // dp2 is the offset from this rect's chosen point to the target's chosen point,
                // both in scaled units.
                var dp2 = new Vector2(
                    w1 * alignTargetPivot.x,
                    h1 * alignTargetPivot.y) -
                    new Vector2(
                        w2 * alignMyPivot.x,
                        h2 * alignMyPivot.y);
                // Example: a 100x100 target with pivot 0.5, its corner (1,1) aligned to the centre
                // of a 50x50 rect: dp1 = (50,50), dp2 = (100,100) - (25,25) = (75,75), so the
                // pivot is -25 / 50 = -0.5 on each axis.
                myRt.pivot = new Vector2(
                    (dp1.x - dp2.x) / w2,
                    (dp1.y - dp2.y) / h2
                    );
            }
            transform.position = followTarget.position;
            if (enableFollowAngles)
            {
                transform.eulerAngles = followTarget.eulerAngles;
            }
            if (enableFollowScale)
            {
                transform.localScale = followTarget.localScale;
            }
        }
    }
}
