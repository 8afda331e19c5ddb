/*
 * At Start, places a menu element: when the page stack is deeper than one it skips animation and
 * snaps to TargetPos, otherwise it lets the Animator play.
 */
using UnityEngine;

public class TopMenuAnimState : MonoBehaviour
{
    public Vector2 TargetPos = Vector2.zero;

    void Start()
    {
        ShowAnim();
    }

    void ShowAnim()
    {
        RectTransform rt = GetComponent<RectTransform>();
        // If the RectTransform or Animator is missing, nothing is changed.
        if(rt != null)
        {
            Animator animator = rt.GetComponent<Animator>();
            if (animator != null)
            {
                if (UIManager.Instance.PageDepth > 1)
                {
                    animator.enabled = false;
                    rt.anchoredPosition = TargetPos;
                }
                else
                {
                    animator.enabled = true;
                }
            }
        }
    }

    void Update()
    {
    }
}
