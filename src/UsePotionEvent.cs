/*
 * Spends an experience potion on the current fellow when its button is pressed. It changes the
 * fellow's level and experience directly and dispatches EID_CLICK_POTION with a PotionParam so the
 * page can animate the result. A press released within PressTime uses one potion. A longer hold
 * makes FixedUpdate use one each fixed step, with a speed factor that falls as the hold goes on,
 * and the release then only resets state. Start must run before any use, since Click records
 * capped fellows in the list loaded there.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class UsePotionEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IDragHandler
{
    /// <summary>
    /// 按下多长时间界定为持续按下
    /// </summary>
    private float PressTime;

	public UIFellowAttrPage mUIPage;
	public VirtualItem ExpItem;

    #region Other Param
    private FellowData mFellowData;
    private bool mIsPressingDown = false;
    private bool mIsUsing = false;
    private bool mIsDraging = false;
    private float mPressDownTime = 0f;
    Coroutine clickCoroutine;

    private PlayerActor mFellow;

    private List<int> mFellowIDs = new List<int>();
    #endregion

	/// <summary>
	/// Carries the state before the use (presliderLength, preLevel), the bar distance in whole-bar
	/// units and the fill after. It also carries whether any level was gained and the speed factor
	/// given to Click.
	/// </summary>
	public struct PotionParam
	{
		public float sliderLength;
		public float sliderValue;
		public bool bLevelUp;
		public float presliderLength;
		public int preLevel;
		public float speed;
	}

	public PlayerActor Fellow
	{
		get
		{
			return this.mFellow;
		}
		// Switching to a different fellow cancels a hold in progress so it does not carry over to
		// the new one.
		set
		{
			if (this.mFellow != null && this.mFellow.ID != value.ID)
			{
				this.mIsPressingDown = false;
				this.mPressDownTime = 0f;
			}
			this.mFellow = value;
		}
	}

    #region 接口方法(内部)有回调方法
    /// <summary>
    /// Skips while the fellow has a pending potion request, while dragging, or with no potions
    /// left. Otherwise it uses the same spill-over rule as the portrait slider: 80 of 100 plus 50
    /// levels up, adds 0.2 of a bar and keeps 30 at the new level.
    /// </summary>
    private void Click(int speedFactor)
    {
		if(this.mFellow.RequestingUsePotion)
		{
			return;
		}
		if(mIsUsing || mIsDraging)
		{
			return;
		}
		if(ExpItem.Count == 0)
		{
			return;
		}
		if (this.mFellow.Exp < this.mFellow.GetMaxExp(this.mFellow.Level) || this.mFellow.Level < this.mFellow.LevelMax)
		{
			PotionParam param = default(PotionParam);
			float pl = 0f;
			int lastLevel = this.mFellow.Level;
			// Fill fraction before the use, which the page starts its animation from.
			float psl = (float)this.mFellow.Exp * 1f / (float)this.mFellow.ExpMax;
			param.presliderLength = psl;
			param.preLevel = lastLevel;
			param.bLevelUp = false;
			this.ExpItem.Count -= 1;
			if (this.mUIPage.DicItemUsed.ContainsKey(this.ExpItem.ID))
			{
				this.mUIPage.DicItemUsed[this.ExpItem.ID] += 1;
			}
			else
			{
				this.mUIPage.DicItemUsed.Add(this.ExpItem.ID, 1);
			}
			this.mUIPage.mHasItem = true;
			int remainExp = this.ExpItem.UseValue;
			while (remainExp > 0)
			{
				this.mFellow.Exp += remainExp;
				int mExpMax = this.mFellow.GetMaxExp(this.mFellow.Level);
				if (this.mFellow.Exp >= mExpMax)
				{
					if (this.mFellow.Level < this.mFellow.LevelMax)
					{
						this.mFellow.Level++;
						param.bLevelUp = true;
						int x = remainExp - (this.mFellow.Exp - mExpMax);
						remainExp = this.mFellow.Exp - mExpMax;
						pl += (float)x * 1f / (float)mExpMax;
						this.mFellow.Exp = 0;
					}
					else
					{
						int x = remainExp - (this.mFellow.Exp - mExpMax);
						pl += (float)x * 1f / (float)mExpMax;
						remainExp = 0;
						this.mFellow.Exp = mExpMax;
						// A fellow capped at the top level with full experience is added to the
						// overflow list once, checked against the list loaded in Start.
						if (!this.mFellowIDs.Contains(this.mFellow.ID))
						{
							this.mFellowData.ExpOverflowFellowIDs.Add(this.mFellow.ID);
						}
					}
				}
				else
				{
					pl += (float)remainExp / (float)mExpMax;
					remainExp = 0;
				}
			}
			param.sliderLength = pl;
			param.speed = (float)speedFactor;
			param.sliderValue = (float)this.mFellow.Exp / (float)this.mFellow.ExpMax;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CLICK_POTION, param));
		}
		else
		{
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_FELLOWLEVEL_OVERFLOW"));
		}
    }
    #endregion
	private void Start()
	{
		// 0.35 s is the hold length past which a press turns into repeated use.
		if (this.PressTime == 0f)
		{
			this.PressTime = 0.35f;
		}
		this.mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
		this.mFellowIDs = this.mFellowData.ExpOverflowFellowIDs;
	}
    public void OnEnable()
    {
        this.mIsUsing = false;
        this.mIsDraging = false;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Button bt = this.gameObject.GetComponent<Button>();
        if (bt != null && !bt.enabled)
            return;
        if (bt != null)
        {
            ClickSoundHolder hd = bt.gameObject.GetComponent<ClickSoundHolder>();
            if (hd != null && hd.SoundHolder.Length > 0)
                MusicMgr.Instance.PlayUISound(hd.SoundHolder, hd.SoundReplace, hd.NoClear);
        }

		// Below the item's use level the press is not tracked, so the release falls through to the
		// level-limit message.
		if (this.ExpItem.UseLevel > GameMgr.Instance.LocalPlayerInfo.Level)
		{
			return;
		}
        #region autoUtil
        mPressDownTime = 0f;
        mIsPressingDown = true;
        #endregion
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Button bt = this.gameObject.GetComponent<Button>();
        if (bt != null && !bt.enabled)
            return;

        // Sent on every release of an enabled button, before any early return.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_CLICKEVENT, 0));
        Log.d("使用经验药，发送事件8");
        #region autoUtil
        // A release after a long hold was already handled by FixedUpdate, so it only resets state.
        if (mPressDownTime > PressTime)
        {
            mIsPressingDown = false;
            mPressDownTime = 0f;
            mIsUsing = false;
            mIsDraging = false;
            return;
        }
        #endregion


		if (this.ExpItem.UseLevel > GameMgr.Instance.LocalPlayerInfo.Level)
		{
			UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_FELLOW_LEVELLIMIT"), this.ExpItem.UseLevel));
			return;
		}
		// With no potions left, opens the dialog for finding the item by its ID instead.
		if (this.ExpItem.Count <= 0)
		{
			UITipsMgr.Instance.ShowFindPathDlg(this.ExpItem.ID, 0, true);
			mIsPressingDown = false;
			mIsUsing = false;
			mIsDraging = false;
			mPressDownTime = 0f;
			return;
		}
        #region autoUtil
        // Only a press that OnPointerDown accepted uses a potion on release.
        if (mIsPressingDown)
            Click(25);
        mIsPressingDown = false;
        mIsUsing = false;
        mIsDraging = false;
        mPressDownTime = 0f;
        #endregion
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }


    #region 缓存程序
    /// <summary>
    /// Marking a drag stops FixedUpdate's timer and makes Click return early. The release clears
    /// the mark.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (!mIsUsing)
            mIsDraging = true;
    }

    #region Function

    private void FixedUpdate()
    {
        if(mIsPressingDown && !mIsDraging)
        {
            mPressDownTime += Time.deltaTime;

            // Pauses while the page plays its level-up animation. Speed factors step down with
            // hold time: 25 up to 0.6 s, 20 below 1 s, 10 below 2 s, 5 below 4 s and 2 after that.
            if (this.ExpItem.Count > 0 && !this.mUIPage.mIsLevelUpAnim && this.mPressDownTime > PressTime)
            {
                if (mPressDownTime <= 0.6f)
                {
                    this.Click(25);
                    return;
                }
                if (this.mPressDownTime < 1f)
                {
                    this.Click(20);
                }
                if (this.mPressDownTime >= 1f && this.mPressDownTime < 2f)
                {
                    this.Click(10);
                }
                if (this.mPressDownTime >= 2f && this.mPressDownTime < 4f)
                {
                    this.Click(5);
                }
                if (this.mPressDownTime >= 4f)
                {
                    this.Click(2);
                }
            }
        }
    }
    #endregion

    #endregion
}
