/*
 * Moves a UI element by offset over time seconds and fades a Graphic out during the last third.
 * Afterwards it destroys the element, hides it or leaves it at the end point. OnEnable restarts
 * the clock and restores full alpha. Start caches the start position only once, so later enables
 * fly from that same point.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoFlyUIElement : MonoBehaviour
{
    /// <summary>
    /// 播放完成需要的时间
    /// </summary>
    public float time = 1f;
    public bool unscaleTime = false;

    /// <summary>
    /// 飞行的偏移
    /// </summary>
    public Vector3 offset = 30f * Vector3.up;
    public bool fadeout = true;
    public Graphic fadeElement;
    public bool autoDestroy = true;
    public bool autoHide = true;

    private float currentTime;
    private float fadeoutStartTime;

    private RectTransform myRt;
    private Vector3 startPosition;

    void OnEnable()
    {
        currentTime = 0;
        if (fadeout && fadeElement != null)
        {
            fadeElement.color = fadeElement.color.SetAlpha(1f);
        }
    }

    void Start()
    {
        myRt = transform as RectTransform;
        if (fadeElement == null)
        {
            fadeElement = GetComponent<Graphic>();
        }
        startPosition = myRt.anchoredPosition3D;
        // Example: time 1.5 starts the fade at 1.0.
        fadeoutStartTime = time * 2f / 3f;
    }

    void Update()
    {
        myRt.anchoredPosition3D = startPosition + offset * currentTime / time;
        if (fadeout && fadeElement != null && currentTime > fadeoutStartTime)
        {
            // Alpha falls linearly from 1 at the fade start to 0 at time; with time 1.5 and
            // currentTime 1.25, alpha is 0.25 / 0.5 = 0.5.
            fadeElement.color = fadeElement.color.SetAlpha((time - currentTime) / (time - fadeoutStartTime));
        }

        currentTime += Time.deltaTime;
        // Once past time, the last branch pins the element to its end position every frame.
        if (currentTime > time)
        {
            if (autoDestroy)
            {
                gameObject.Destroy();
            }
            else if (autoHide)
            {
                gameObject.SetActive(false);
            }
            else
            {
                myRt.anchoredPosition3D = startPosition + offset;
            }
        }

    }
}
