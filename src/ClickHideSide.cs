/*
 * Slides a UI element between ShowPos and HidePos when its Button is clicked, lerping
 * anchoredPosition over MoveTime seconds in a coroutine. Start wires up the click and snaps to the
 * position for IsShow. Each click flips IsShow at once, so the next click reverses direction.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class ClickHideSide : MonoBehaviour {
    public Vector2 ShowPos = Vector2.zero;
    public Vector2 HidePos = Vector2.zero;
    public bool IsShow = true;
    public float MoveTime = 0.5f;

	// Use this for initialization
    private void Start () {
        Button self = GetComponent<Button>();
        if(self != null)
        {
            self.onClick.RemoveAllListeners();
            self.onClick.AddListener(OnClick);
        }
        if(IsShow)
        {
            (transform as RectTransform).anchoredPosition = ShowPos;
        }
        else
        {
            (transform as RectTransform).anchoredPosition = HidePos;
        }
	}

    private void OnClick()
    {
        // A click during a slide stops it, and the new slide starts from an endpoint, not from the
        // current position.
        StopAllCoroutines();
        if(IsShow)
        {
            StartCoroutine(DoMove(ShowPos, HidePos));
            IsShow = false;
        }
        else
        {
            StartCoroutine(DoMove(HidePos, ShowPos));
            IsShow = true;
        }
    }

    IEnumerator DoMove(Vector2 fromPos, Vector2 toPos)
    {
        RectTransform rt = transform as RectTransform;
        float time = 0f;
        while(time < MoveTime)
        {
            rt.anchoredPosition = Vector2.Lerp(fromPos, toPos, time / MoveTime);
            yield return 1;
            time += Time.deltaTime;
        }
        // Snaps to the exact target because the last lerp step stops short of t = 1; when MoveTime
        // is 0 the loop is skipped.
        rt.anchoredPosition = toPos;
    }
}
