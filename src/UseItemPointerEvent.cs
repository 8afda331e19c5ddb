/*
 * Turns a press on a fellow portrait into use of experience items from a UIFellowEXPPage,
 * previewing the gain on the portrait's slider and level label. A tap uses one item on release.
 * Holding past PressTime lets Update start a new use each time the previous animation ends, each
 * one shorter than the last. GoSlider does the work and holds mFlagWait while running, so uses
 * never overlap. Drag and scroll events go on to IssueEventTarget so the enclosing view still
 * scrolls. Initialize must run first: it sets timings, caches level and experience and finds the
 * child objects.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class UseItemPointerEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IDragHandler, IBeginDragHandler, IEndDragHandler, IInitializePotentialDragHandler, IScrollHandler
{
    /// <summary>
    /// 按下多长时间界定为持续按下
    /// </summary>
    public float PressTime;

    /// <summary>
    /// 非按下状态的时候，点击的触发时间
    /// </summary>
    public float OnceTime;

    /// <summary>
    /// 加速度
    /// </summary>
    public float Acceleration;

    /// <summary>
    /// 按下时，最小的触发时间
    /// </summary>
    public float MinTime;

	/// <summary>
	/// Supplies the remaining item count, the item's UseValue and the per-fellow usage tally that
	/// GoSlider updates.
	/// </summary>
	public UIFellowEXPPage mUIPage;

	#region Other Obj
	[HideInInspector]
	public PlayerActor mFellow;
	private LocalPlayerInfoData mPlayerInfo;
	#endregion

    /// <summary>
    /// Receives the forwarded drag and scroll events. Initialize falls back to this object's
    /// grandparent when it is unset.
    /// </summary>
    public GameObject IssueEventTarget;

    #region Inspector Obj
    private Slider mImgSlider;
    private Text mLblLv;
    private Text mLblExp;
    private GameObject mEffect;
    #endregion

    #region Other Param
    private float mPressDownTime = 0f;
    private bool mIsPressingDown = false;
    private bool mIsUsing = false;
    private bool mIsDraging = false;
    /// <summary>
    /// True for the whole GoSlider run, including its final frame. Update and Click wait on it so
    /// only one use animates at a time.
    /// </summary>
    private bool mFlagWait = false;

    /// <summary>
    /// Set when a use is refused because the fellow is at full experience on the top level, and
    /// cleared after a successful use. While it is set, holding starts no further uses, but a tap
    /// still runs GoSlider.
    /// </summary>
    private bool mMaxLv = false;
    /// <summary>
    /// Set when no items remain and cleared whenever GoSlider finds items. It blocks hold-driven
    /// uses the same way.
    /// </summary>
    private bool mAllItem = false;
    /// <summary>
    /// Local copies of level and experience that GoSlider advances item by item. The fellow object
    /// is only read, so these carry the previewed state from one use to the next.
    /// </summary>
    private int mFellowLv;
    private int mFellowExp;
    private Transform mFellowTran;
    #endregion

    #region 接口方法(内部)
    public void OnPointerDown(PointerEventData eventData)
    {
        mPressDownTime = 0f;
        mIsPressingDown = true;
    }

    /// <summary>
    /// A release counts as a tap only if the hold never reached the using state and no drag began.
    /// The tap waits for any running use before starting its own.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        Log.o("UseItem::All time: " + mPressDownTime);
        if (!mIsUsing && !mIsDraging)
            StartCoroutine(Click());
        mIsPressingDown = false;
        mIsUsing = false;
        mIsDraging = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        ExecuteEvents.Execute<IInitializePotentialDragHandler>(IssueEventTarget, eventData, ExecuteEvents.initializePotentialDrag);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        ExecuteEvents.Execute<IBeginDragHandler>(IssueEventTarget, eventData, ExecuteEvents.beginDragHandler);
    }

    /// <summary>
    /// Once holding has switched to using, drags are neither forwarded nor marked, so a finger
    /// drifting during a long press keeps using items.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (!mIsUsing)
        {
            mIsDraging = true;
            ExecuteEvents.Execute<IDragHandler>(IssueEventTarget, eventData, ExecuteEvents.dragHandler);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        ExecuteEvents.Execute<IEndDragHandler>(IssueEventTarget, eventData, ExecuteEvents.endDragHandler);
    }

    public void OnScroll(PointerEventData eventData)
    {
        ExecuteEvents.Execute<IScrollHandler>(IssueEventTarget, eventData, ExecuteEvents.scrollHandler);
    }

    #endregion

    #region Function

    public void Initialize()
    {
        // Zero means the value was left unset in the Inspector, so it gets the default.
        if(PressTime == 0)
            PressTime = 1.2f;
        if(OnceTime == 0)
            OnceTime = 0.30f;
        if (Acceleration == 0)
            Acceleration = 0.07f;
        if (MinTime == 0)
            MinTime = 0.02f;

        // Keeps MinTime below OnceTime and OnceTime below PressTime, with small frame-time
        // margins. For example, OnceTime 0.01 with MinTime 0.02 becomes 0.02 plus two frame
        // durations.
        if (OnceTime < MinTime)
            OnceTime = MinTime + Time.deltaTime * 2;

        if (PressTime < OnceTime)
            PressTime = OnceTime + Time.deltaTime * 5;


        this.mIsPressingDown = false;
        this.mIsUsing = false;
        this.mIsDraging = false;
        mFellowLv = mFellow.Level;
        mFellowExp = mFellow.Exp;

        mEffect = transform.Find("GrpPortrait/LevelUpEffect").gameObject;
        mImgSlider = transform.Find("GrpPortrait/SliderFellowStone").GetComponent<Slider>();
        mFellowTran = transform.Find("GrpPortrait/GrpFellow");

        if (mFellowTran != null && mFellowTran.childCount > 0)
        {
            mFellowTran = mFellowTran.GetChild(0).Find("Level");

            if (mFellowTran != null)
                mLblLv = mFellowTran.GetComponent<Text>();
        }

        mLblExp = transform.Find("GrpPortrait/SliderFellowStone/Amount").GetComponent<Text>();

        if (IssueEventTarget == null)
            this.IssueEventTarget = this.transform.parent.parent.gameObject;
    }

    void Update()
    {
        if(mIsPressingDown)
        {
            this.mPressDownTime += Time.deltaTime;

            // Holding becomes using after PressTime seconds unless a drag has started; with the
            // defaults that is after 1.2 seconds.
            if (this.mPressDownTime >= PressTime && !this.mIsDraging)
            {
                this.mIsUsing = true;
            }

            if (this.mIsUsing && !this.mFlagWait && !this.mMaxLv && !this.mAllItem)
            {
                // Each new use gets a shorter animation as the hold lengthens. With the defaults,
                // 0.30 - 0.07 × 1.2 = 0.216 s at 1.2 s, and the 0.02 floor is reached at 4 s.
                float time = OnceTime - Acceleration * this.mPressDownTime;
                if (time < MinTime)
                    time = MinTime;
                StartCoroutine(GoSlider(time));
            }
        }
    }

    /// <summary>
    /// Waits until any running use finishes, then runs one use with the full OnceTime animation.
    /// </summary>
    private IEnumerator Click()
    {
        while (mFlagWait)
            yield return null;
        StartCoroutine(GoSlider(OnceTime));
    }

    /// <summary>
    /// Uses one item: it decrements the page's item count and tallies the use under the fellow's
    /// ID. It then works out how far the slider must travel in whole-bar units and animates that
    /// distance over t.
    /// </summary>
    private IEnumerator GoSlider(float t)
    {
        mUIPage.WaitTime = 2f;
        mFlagWait = true;
        int sldLv = mFellowLv;

        if (mUIPage.ExpItemCount > 0)
        {
            // The use is refused only when experience is at the level's maximum and the level is
            // already LevelMax.
            if (mFellowExp != mFellow.GetMaxExp(mFellowLv) || mFellowLv != mFellow.LevelMax)
            {
                mUIPage.ExpItemCount -= 1;
                if (mUIPage.DicItemUsed.ContainsKey(mFellow.ID))
                    mUIPage.DicItemUsed[mFellow.ID] += 1;
                else
                    mUIPage.DicItemUsed.Add(mFellow.ID, 1);

                float sliderLength = 0f;
                float speed = 0f;
                int remainExp = mUIPage.ExpItem.UseValue;
                // Spills experience across levels. Example: max 100, experience 80 and UseValue 50
                // give 130, so 20 fills this bar (0.2) and 30 carries to the next level from 0. At
                // LevelMax the surplus is discarded and experience stops at the max.
                while (remainExp > 0)
                {
                    mFellowExp += remainExp;
                    int mExpMax = mFellow.GetMaxExp(mFellowLv);
                    if (mFellowExp >= mExpMax)
                    {
                        if (mFellowLv < mFellow.LevelMax)
                        {
                            mFellowLv++;
                            int x = remainExp - (mFellowExp - mExpMax);
                            remainExp = mFellowExp - mExpMax;
                            sliderLength += Convert.ToSingle(x) / mExpMax;
                            mFellowExp = 0;
                        }
                        else
                        {
                            int x = remainExp - (mFellowExp - mExpMax);
                            sliderLength += Convert.ToSingle(x) / mExpMax;
                            remainExp = 0;
                            mFellowExp = mExpMax;
                        }
                    }
                    else
                    {
                        sliderLength += Convert.ToSingle(remainExp) / mExpMax;
                        remainExp = 0;
                    }
                    this.mLblExp.text = mFellowExp + "/" + mExpMax;
                }

                float sldTime = 0f;
                this.mLblLv.text = string.Empty + sldLv;
                Log.o("SliderLength: " + sliderLength);
                // Moves sliderLength / t × 0.01 per step over t / 0.01 steps, so the steps add up
                // to sliderLength. Each step yields for one frame.
                while (sldTime < t)
                {
                    speed = sliderLength / t * 0.01f;
                    sldTime += 0.01f;

                    float fillAmount = this.mImgSlider.value;
                    fillAmount += speed;

                    // Past a full bar, each wrap while the shown level trails the computed one
                    // bumps the label and plays the level-up effect. Once the levels match, the
                    // bar is held at full.
                    if (fillAmount >= 1f)
                    {
                        if (sldLv < mFellowLv)
                        {
                            while (fillAmount >= 1f && sldLv < mFellowLv)
                            {
                                fillAmount -= 1;
                                sldLv++;

                                this.mLblLv.text = string.Empty + sldLv;

                                ShowEffect();
                            }
                            this.mImgSlider.value = fillAmount;
                        }
                        else
                        {
                            fillAmount = 1f;
                            this.mImgSlider.value = 1f;
                        }
                    }
                    else
                    {
                        this.mImgSlider.value = fillAmount;
                    }
                    yield return sldTime;
                }
                this.mMaxLv = false;
            }
            else
            {
                this.mMaxLv = true;
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_FELLOWLEVEL_OVERFLOW"));
            }
            this.mAllItem = false;
        }
        else
        {
            this.mAllItem = true;
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_ITEM_NULL"));
        }

        // Waits one more frame before clearing mFlagWait, so Update cannot start the next use in
        // the same frame.
        yield return 1;
        mFlagWait = false;
    }

    /// <summary>
    /// Sets the effect's sorting order from the page's SortingOrder before showing it through the
    /// page.
    /// </summary>
    private void ShowEffect()
    {
        if (mEffect != null)
        {
            EffectUtility.Instance.SetEffectSortingOrder(mEffect.transform, mUIPage.SortingOrder, 1);

            EffectUtility.Instance.ShowUIEffectWithOutLimite(mUIPage, mEffect, 1f);
        }
    }
    #endregion
}
