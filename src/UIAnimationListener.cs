using UnityEngine;

/// <summary>
/// Sits on a page body; the event at the end of the page's in and out clips calls OnAnimEnd,
/// which tells the page its animation is over.
/// </summary>
public class UIAnimationListener : MonoBehaviour
{
    public UIBasePage ListenerPage;

    public void OnAnimEnd()
    {
        if (ListenerPage != null)
        {
            ListenerPage.NotifyAnimEnd();
        }
    }
}
