/*
 * Whenever the parent Slider's value changes, sizes a child image to this rect along the slider's
 * axis and leaves the other dimension unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class SliderController : MonoBehaviour {
    public RectTransform sliderImage;
    RectTransform mThisRect;
    Slider mSlider;

    // Use this for initialization
    void Start () {
        // Falls back to the first child's RectTransform when no image is assigned.
        if(sliderImage == null && transform.childCount >0)
        {
            sliderImage = transform.GetChild(0).GetComponent<RectTransform>();
        }

        mThisRect = GetComponent<RectTransform>();

        // Requires a Slider on the parent. The handler also runs once right away, so the size is
        // set before any change.
        if(mSlider == null)
        {
            mSlider = transform.parent.GetComponent<Slider>();
            mSlider.onValueChanged.AddListener(OnValueChanged);
            OnValueChanged(mSlider.value);
        }
    }

    void OnValueChanged(float val)
    {
        if (sliderImage != null)
        {
            Rect rect = sliderImage.rect;
            // Only the direction is used, not the value; directions other than LeftToRight and
            // TopToBottom leave the size unchanged.
            if(mSlider.direction == Slider.Direction.LeftToRight)
            {
                sliderImage.sizeDelta = new Vector2(mThisRect.rect.width, rect.height);
            }
            else if(mSlider.direction == Slider.Direction.TopToBottom)
            {
                sliderImage.sizeDelta = new Vector2(rect.width, mThisRect.rect.height);
            }
        }
    }
}
