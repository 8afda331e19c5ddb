/*
 * Deactivates its GameObject playTime seconds after each enable; disabling cancels a pending hide,
 * so every enable starts a fresh timer.
 */
using UnityEngine;

public class AutoHide : MonoBehaviour
{

    public float playTime;

    void OnEnable()
    {
        Invoke("Hide", playTime);
    }

    void OnDisable()
    {
        if (IsInvoking() == true)
        {
            CancelInvoke();
        }
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
