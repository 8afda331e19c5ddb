/*
 * Drives the battle combo display from the current battle's combo manager every frame. LateUpdate
 * picks the manager up lazily and shows or hides the Fight group depending on whether a combo is
 * running. It then refreshes the hit counter and damage bonus labels, and hiding the group also
 * pops up the combo's total damage. UI show and hide events toggle the fire effect, while dispose
 * and restart events drop the manager so the next frame fetches the new one.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleNumPanel : MonoBehaviour 
{
	private Transform fight;
	private Transform comboNum;
	private Transform hurtAdd;
	private Transform hurtTotal;
	private Transform grpAllHurt;
	
	private Animator fightController;
	private Animator comboNumController;
	private Animator hurtAddController;

	private bool isShowFight = false;
	private bool isShowWaitBar = false;
	private bool mIsUIShow = true;

	private const float min_change_num_interval = 0.1f;

	private Canvas mCanvas;

	private UseCustomMat[] mUseCustomMatList;

	private ComboManager mComboMgr;

	void Start()
	{
		RectTransform rt = gameObject.GetComponent<RectTransform>();
		rt.anchorMin = Vector2.zero;
		rt.anchorMax = Vector2.one;
		rt.anchoredPosition = Vector2.zero;
		rt.offsetMax = rt.offsetMin = Vector2.zero;
		fight = transform.Find ("Fight");
		mEfxFire = fight.Find ("Combo/ImgComboBGRight");
		comboNum = fight.Find("Combo/Lbl_ComboNum");
		hurtAdd = fight.Find ("Hurt/Lbl_HurtNum");
		hurtTotal = transform.Find ("GrpAllHurt/ImgHurt/LblHurt");
		grpAllHurt = transform.Find ("GrpAllHurt");

		fightController 	= fight.GetComponent<Animator>();
		comboNumController 	= comboNum.GetComponent<Animator>();
		hurtAddController 	= hurtAdd.parent.GetComponent<Animator>();
		fightController.enabled = true;
		comboNumController.enabled = true;
		hurtAddController.enabled = true;
		// The panels start hidden, and isShowFight must match, because ShowFight and HideFight
		// return early based on it.
		fight.gameObject.SetActive(false);
		hurtTotal.parent.gameObject.SetActive(false);
		isShowFight = false;
		isShowWaitBar = false;

		mUseCustomMatList = CustomMatMgr.FetchCustomMat(gameObject);

		mIsUIShow = true;
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_UI, OnUIShow);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_UI, OnUIHide);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_DISPOSED, OnBattleDisposed);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_RESTART, OnBattleRestart);
	}

	private void OnBattleDisposed(CoreEvent ev)
	{
		mComboMgr = null;
	}

	private void OnBattleRestart(CoreEvent ev)
	{
		mComboMgr = null;
	}

	void OnDestroy()
	{
		//移除ui特效材质专用池组件
		if (mUseCustomMatList != null)
		{
			CustomMatMgr.RemoveCustomMat(mUseCustomMatList);
			mUseCustomMatList = null;
		}
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_UI, OnUIShow);
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_UI, OnUIHide);
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_DISPOSED, OnBattleDisposed);
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_RESTART, OnBattleRestart);
		mComboMgr = null;
	}

	private void OnUIShow(CoreEvent ev)
	{
		mIsUIShow = true;
		UpdateEfxFireShowState();
	}

	private void OnUIHide(CoreEvent ev)
	{
		mIsUIShow = false;
		UpdateEfxFireShowState();
	}
	
	void LateUpdate()
	{
		if(mComboMgr == null)
		{
			// Fetched lazily each frame until available, and again after a dispose or restart
			// event has cleared it.
			mComboMgr = BattleSystemNew.Instance.Battle.ComboMgr;
		}
		if (mComboMgr == null)
		{
			return;
		}

        // Order matters: ShowFight and HideFight set isShowFight, which the two label updates then
        // check in the same frame.
        UpdateCountTime();
        if (mComboMgr.ComboCount == 0)
        {
            HideFight();
        }
        else
        {
            ShowFight();
        }
        UpdateComboNum();
        UpdateHurtAdd();
    }

	//修改连击
	int comboNumValue = 0;
	float timeToLastChangeNum = 0;
    int recentComboTotal;
	void UpdateComboNum()
	{
		// The timer runs even while hidden, so the first increment after the group appears is not
		// held back.
		timeToLastChangeNum += Time.deltaTime;
		if ( !isShowFight)
		{
			return;
		}
		// The shown number climbs by at most one step per 0.1 s. If HitCount jumps from 3 to 6,
		// the label shows 4, 5 and 6 over at least three intervals, with a combo trigger each
		// time. A drop below the shown value is applied at once.
		if (mComboMgr.HitCount > comboNumValue)
		{
			if (timeToLastChangeNum < min_change_num_interval)
				return;
			if(isShowWaitBar)
				HideWaitBar();
			comboNumValue++;
            // The damage total is captured at each step so that HideFight can show it after the
            // combo ends.
            recentComboTotal = Mathf.RoundToInt(mComboMgr.RecentLeftComboDamageTotal);
			comboNum.GetComponent<Text>().text = comboNumValue.ToString();
			timeToLastChangeNum = 0;
			comboNumController.SetTrigger("combo");           
		}
		else if (mComboMgr.HitCount < comboNumValue)
		{
			comboNumValue = mComboMgr.HitCount;
			comboNum.GetComponent<Text>().text = comboNumValue.ToString();
		}
	}

	private int hurtAddValue = 0;
	void UpdateHurtAdd()
	{
        if (!isShowFight)
        {
            return;
        }
        // The bonus is shown as a percentage over base, so a ComboAdd of 0.25 gives 125%; the
        // trigger fires only when that whole number changes.
        if (hurtAddValue != 100 + Mathf.FloorToInt(mComboMgr.ComboAdd * 100))
        {
            hurtAddValue = 100 + Mathf.FloorToInt(mComboMgr.ComboAdd * 100);
            hurtAdd.GetComponent<Text>().text = hurtAddValue.ToString() + "%";
            hurtAddController.SetTrigger("Hurt");
        }
	}



	float showBarTime = 0;
	void UpdateCountTime()
	{
        float countTime = mComboMgr.ComboCdProgress;
        // The wait bar is only a flag here. It is raised once progress is in (0, 0.95] and dropped
        // when progress reaches zero or the counter advances.
        if (countTime <= 0)
        {
            if (isShowWaitBar)
            {
                HideWaitBar();
            }
        }
        else if (countTime <= 0.95f && !isShowWaitBar)
        {
            ShowWaitBar();
        }
        if (isShowFight)
        {
            showBarTime += Time.deltaTime;
        }
	}

	void ShowFight()
	{
        if (isShowFight)
        {
            return;
        }

		if(!fight.gameObject.activeInHierarchy)
			fight.gameObject.SetActive (true);
		fightController.SetTrigger("FlyIN");
		isShowFight = true;
        UpdateEfxFireShowState();
	}

    void HideFight()
    {
        if (!isShowFight)
        {
            return;
        }
        fightController.SetTrigger("FlyOut");
        isShowFight = false;
        ShowTotalHurt();
        UpdateEfxFireShowState();
    }

    void ShowWaitBar()
    {
        isShowWaitBar = true;
    }

    void HideWaitBar()
    {
        isShowWaitBar = false;
    }

    /// <summary>
    /// A zero total means nothing was captured since the last display, so no popup appears.
    /// Deactivating and then reactivating the group re-runs its enable callbacks, which restarts
    /// whatever plays on enable.
    /// </summary>
    void ShowTotalHurt()
    {
        if (recentComboTotal == 0)
        {
            return;
        }
        hurtTotal.GetComponent<Text>().text = recentComboTotal.ToString();
        recentComboTotal = 0;

        grpAllHurt.gameObject.SetActive(false);
        hurtTotal.parent.gameObject.SetActive(true);
        grpAllHurt.gameObject.SetActive(true);
    }

	public void Hide()
	{
		EnableCanvas(false);
	}

	public void Show()
	{
		EnableCanvas(true);
	}

	public void InitCanvas()
	{
		if (mCanvas != null)
		{
			return;
		}
		mCanvas = gameObject.GetComponent<Canvas>();
		if (mCanvas == null)
		{
			mCanvas = gameObject.AddComponent<Canvas>();
		}
		mCanvas.overrideSorting = true;
		mCanvas.sortingOrder = 4;
	}

	/// <summary>
	/// Turns override sorting back on if anything turns it off, so the sortingOrder set in
	/// InitCanvas stays in effect.
	/// </summary>
	void Update()
	{
		if (mCanvas != null && !mCanvas.overrideSorting)
		{
			mCanvas.overrideSorting = true;
		}
	}

	/// <summary>
	/// Does nothing until InitCanvas has found or created the Canvas.
	/// </summary>
	void EnableCanvas(bool b)
	{
		if (mCanvas == null)
		{
			return;
		}
		mCanvas.enabled = b;
	}

	#region fly effe
	Transform mEfxFire;

    /// <summary>
    /// The fire effect shows only while the combo group is shown and the battle UI is not hidden,
    /// and it is toggled only when that state changes.
    /// </summary>
    void UpdateEfxFireShowState()
    {
        bool showFire = isShowFight && mIsUIShow;
        if (mEfxFire != null && mEfxFire.gameObject.activeSelf != showFire)
        {
            mEfxFire.gameObject.SetActive(showFire);
        }
    }
    #endregion
}
