/*
 * Shows every listed object on enable, then hides them all once delayTime seconds have passed,
 * once per enable.
 */
using UnityEngine;

public class AutoHideObjects : MonoBehaviour {

    public GameObject[] hideObjects;

    public float delayTime;

    bool hide;
    float showTime;

    void OnEnable()
    {
        if (hideObjects != null)
        {
            foreach (var hideObj in hideObjects)
            {
                hideObj.SetActive(true);
            }
        }
        hide = false;
        showTime = 0;
    }

    void Update()
    {
        if (hide == false)
        {
            showTime += Time.deltaTime;
            // The test is strictly greater, so a delay of zero hides on the first Update.
            if (showTime > delayTime)
            {
                PerformHide();
            }
        }
    }

    void PerformHide()
    {
        if (hideObjects != null)
        {
            foreach (var hideObj in hideObjects)
            {
                hideObj.SetActive(false);
            }
        }
        hide = true;
    }
}
