using UnityEngine;

/// <summary>
/// Sits in a page prefab's content; the page hands itself in as BasePage when it opens.
/// </summary>
public class UIAnimationEvent : MonoBehaviour
{
    public UIBasePage BasePage;
}
