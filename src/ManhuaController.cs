/*
 * Lets the user drag this object to push it along its local z axis by an amount tied to the
 * pointer's horizontal travel, then eases it back when the drag ends. OnBeginDrag records the
 * resting z, OnDrag sets z from the horizontal offset, OnEndDrag starts a 0.75 s release tween
 * that Update runs, and every pointer release dispatches a click event carrying this object's
 * instance id.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[RequireComponent(typeof(BoxCollider2D))]
public class ManhuaController : MonoBehaviour, IPointerClickHandler, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler,IPointerUpHandler
{
    private bool mbDraging = false;

    private float mTweenElipsed = 0f;
    private const float mTweenDuration = 0.2f;
    private const float mDragTweenDuration = 0.75f;
    private Vector2 mBeginDragPosition = Vector2.zero;
    private Vector3 mTweenFrom = Vector3.zero;

    private const float mDragTweenZPos = 140f;
    private Vector2 mDragBeginZPos = Vector2.zero;
    private float mDragBeginElipsed = 0f;
    private Vector2 mDragEndZPos = Vector2.zero;
    private float mDragEndElipsed = 0f;

    // Use this for initialization
    void Start()
    {
        mbDraging = false;

        GameObject rootuirecttrans = GameObject.Find("GameUIRoot");

        BoxCollider2D collider2d = this.GetComponent<BoxCollider2D>();
        if (collider2d == null)
        {
            collider2d = this.gameObject.AddComponent<BoxCollider2D>();
        }
        collider2d.size = new Vector2(2560f, 1440f);
    }
	
	// Update is called once per frame
	void Update () {
        // The release tween takes priority and clears any begin tween. It eases out with a sine: z
        // = start - (start - rest) × sin(progress × π/2); released at 150 with rest 0, z is about
        // 44 halfway and exactly 0 when the timer reaches zero.
        if (mDragEndElipsed > 0f)
        {
            mDragBeginElipsed = 0f;
            mDragEndElipsed -= Time.deltaTime;
            mDragEndElipsed = Mathf.Max(0f, mDragEndElipsed);

            float offzpos = 0f;
            offzpos = (mDragEndZPos.x - mDragEndZPos.y) * Mathf.Sin((mDragTweenDuration - mDragEndElipsed) / mDragTweenDuration * Mathf.PI/2);

            Vector3 pos = this.transform.localPosition;
            pos.z = mDragEndZPos.x - offzpos;
            this.transform.localPosition = pos;
        }
        else if (mDragBeginElipsed > 0f)
        {
            mDragBeginElipsed -= Time.deltaTime;
            mDragBeginElipsed = Mathf.Max(0f, mDragBeginElipsed);

            // Lifts z above the rest value by up to mDragTweenZPos through Tweener.SpringLerp as
            // the timer runs down.
            float offzpos = Tweener.SpringLerp(0f, mDragTweenZPos, 2f, (mDragTweenDuration - mDragBeginElipsed) / mDragTweenDuration);

            Vector3 pos = this.transform.localPosition;
            pos.z = mDragBeginZPos.x + offzpos;
            this.transform.localPosition = pos;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 dragOffset = eventData.position - mBeginDragPosition;
        float offx = Mathf.Abs(dragOffset.x);
        Vector3 pos = transform.localPosition;

        // Only horizontal movement counts, in either direction, and the lift saturates at 160
        // pixels: an 80-pixel drag gives 150 × 0.5 = 75 above the rest z.
        transform.localPosition = new Vector3(pos.x, pos.y, mDragBeginZPos.x + 150f * Mathf.Clamp01(offx/160f));
    }

    public void OnPointerDown(PointerEventData eventData) {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        mbDraging = true;
        mBeginDragPosition = eventData.position;

        mDragBeginElipsed = 0f;
        // Starting a drag mid-release takes the release target as rest, so repeated drags don't
        // shift the rest z.
        float restz = mDragEndElipsed > 0f ? mDragEndZPos.y : this.transform.localPosition.z;
        mDragEndElipsed = 0f;
        // x holds the rest Z (the release tween's target while that tween still runs, else the
        // current Z), and y holds that Z plus the lift.
        mDragBeginZPos = new Vector2(restz, restz + mDragTweenZPos);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_MODLE_CLICK, this.GetInstanceID()));
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Vector2 dragOffset = eventData.position - mBeginDragPosition;

        mbDraging = false;

        mDragEndElipsed = mDragTweenDuration;
        // The release tween runs from the current z back to the rest z captured in OnBeginDrag.
        mDragEndZPos = new Vector2(this.transform.localPosition.z, mDragBeginZPos.x);

        Log.d("Hello drag threshold {0} / {1} / {2}", transform.localEulerAngles, transform.localPosition, mDragEndZPos);
    }
}
