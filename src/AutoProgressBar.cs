/*
 * Fills a Slider from 0 to just over 1 over progressTime seconds, restarting from zero each time
 * the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoProgressBar : MonoBehaviour {
    
    public float progressTime = 5;

    private Slider mSlider;
    private float mValue = 0;

    void Start () {

        mSlider = gameObject.GetComponent<Slider>();

    }

    void OnEnable()
    {
        mValue = 0;
    }

    // Update is called once per frame
    void Update () {
        if (mValue > 1)
        {
            return;
        }
        // With progressTime 5 the bar fills in about five seconds, then stops updating once mValue
        // passes 1.
        mValue += Time.deltaTime / progressTime;
        if(mSlider != null)
        {
            mSlider.value = mValue;
        }
    }
}
