/*
 * Drives the ultra-skill button for one fighter in battle. The slider shows the fighter's rage as
 * a fraction of the skill's rage cost. An effect lights up when rage covers the cost and both the
 * battle UI and the battle screen are visible, and a click arranges a manual ultra cast. Filling
 * waits until Start has run and a fighter is assigned, and a fighter whose ultra skill is missing
 * or disabled hides the panel. Rage events also produce floating text lines, spaced out by one
 * shared countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FighterSSkillPanel : MonoBehaviour
{
	private const string element_path_efx_active = "fx_ImgGaySkill_prefab";//状态 灵力特效
	private const string element_path_img_skill = "Mask/ImgGaySkill";//图标
	private const string element_path_slider_rage = "Slider";// 怒气BLAST能量槽
	private const string element_path_txt_panel_flyword = "GrpFlyword/Text";

	private const string package_name_skill_icon = "ui/comm/skilllib";

	private Fighter mFighter;
	private Transform mEfxActive;
	private Slider mSlideRage;

	private bool mHasStart;
	private bool mHasFillFighter;

	private BaseSkill mSkill;

	private Transform mTextPanelFlyword;


	private bool mIsBattleUIShow = true;
	private bool mIsBattleScreenShow = true;
	/// <summary>
	/// Seconds since the last kill-rage hint; it keeps growing between hints and is reset only when
	/// a hint is shown.
	/// </summary>
	private float mTimetoLastHurtRageHint = 0;
	/// <summary>
	/// Rage added by type 2 events, held back until Update shows it; it is cleared when a hint is
	/// shown or when the fighter's rage is zero.
	/// </summary>
	private int hurt_rage_sum = 0;
	/// <summary>
	/// Pending floating text as {text, interval} pairs, consumed oldest first by Update.
	/// </summary>
	private List<object[]> mDelayFlywordInfoList;

	/// <summary>
	/// Countdown before the next floating line may show; while it is positive, FlyWord queues
	/// instead of showing.
	/// </summary>
	private float mNextFlywordTime;


	public Fighter fighter
	{
		get
		{
			return mFighter;
		}
		// Changing the fighter clears the fill flag so the icon and rage are refilled; before
		// Start the fill is skipped and Start performs it instead.
		set
		{
			if (mFighter != value)
			{
				mFighter = value;
				mHasFillFighter = false;
				FirstFillFighter();
			}
		}
	}

	private void Start()
	{
		mEfxActive = base.transform.Find("fx_ImgGaySkill_prefab");
		mSlideRage = UIUtility.GetComponentByPath<Slider>(gameObject, "Slider", false);
		mHasStart = true;
		FirstFillFighter();
		RegisterEvents();
		InitButton();
		mTextPanelFlyword = base.transform.Find(element_path_txt_panel_flyword);
	}

	private void Update()
	{
		// At most one queued line leaves per frame, and only once the countdown has run out. Each
		// shown line resets the countdown to its own interval, so a 0.25 line followed by a 0.35
		// line are spaced by those times.
		mNextFlywordTime -= Time.deltaTime;
		if(mNextFlywordTime <= 0 && mDelayFlywordInfoList!= null && mDelayFlywordInfoList.Count > 0)
		{
			object[] param = mDelayFlywordInfoList[0];
			mDelayFlywordInfoList.RemoveAt(0);
			this.PerformFlyWord(param[0] as string, (float)param[1]);
		}

		this.mTimetoLastHurtRageHint += Time.deltaTime;
		// The hint needs both more than one second since the last hint and a sum of at least 50.
		// For example, three type 2 events of 20 give 60, shown as the kill text followed by
		// "+60".
		if(mTimetoLastHurtRageHint > 1 && hurt_rage_sum >= 50)
		{
			FlyWord(KeywordsMgr.T("MSG_BATTLE_KILL_GOT"), 0.25f);
			FlyWord("+" + hurt_rage_sum, 0.35f);
			hurt_rage_sum = 0;
			mTimetoLastHurtRageHint = 0;
		}
	}

	private void InitButton()
	{
		UIEventTriggerListener triggerListener =
				base.GetComponent<UIEventTriggerListener>();
		if (triggerListener == null)
		{
			triggerListener = gameObject.AddComponent<UIEventTriggerListener>();
		}

		triggerListener.onClick = OnClick;
	}

	private void OnClick()
	{
		// A click only arranges the ultra when auto-cast is off, no skill is already arranged (a
		// negative type), and the fighter can currently do the ultra.
		if (mFighter != null && !mFighter.Battle.IsAutoCastSkill &&
		    mFighter.ArrangedSkillType < 0 && mFighter.CanDoSkill(SkillType.Ultra))
		{
			mFighter.ArrangeManualSkill(SkillType.Ultra);
		}

	}

	private void RegisterEvents()
	{
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_RAGE_CHANGED,
				new CoreEvent.EventCallback(this.OnFighterRageChanged));
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_DIE,
				new CoreEvent.EventCallback(this.OnFighterDie));
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_UI,
				new CoreEvent.EventCallback(this.OnUIShow));
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_UI,
				new CoreEvent.EventCallback(this.OnUIHide));
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_SCREEN,
				new CoreEvent.EventCallback(this.OnBattleScreenShow));
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_SCREEN,
				new CoreEvent.EventCallback(this.OnBattleScreenHide));
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_ADD_RAGE, this.OnAddRageValue);
	}

	/// <summary>
	/// Must list the same event ids and handlers as RegisterEvents so that every listener added in
	/// Start is removed on destroy.
	/// </summary>
	private void UnRegisterEvents()
	{
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_RAGE_CHANGED,
				new CoreEvent.EventCallback(this.OnFighterRageChanged));
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_DIE,
				new CoreEvent.EventCallback(this.OnFighterDie));
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_UI,
				new CoreEvent.EventCallback(this.OnUIShow));
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_UI,
				new CoreEvent.EventCallback(this.OnUIHide));
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_SCREEN,
				new CoreEvent.EventCallback(this.OnBattleScreenShow));
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_SCREEN,
				new CoreEvent.EventCallback(this.OnBattleScreenHide));
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_ADD_RAGE, this.OnAddRageValue);
	}

	/// <summary>
	/// The payload is [rage amount, type, optional argument]. Type 0 shows the recovery text, and
	/// type 1 shows the supplied string only when it is non-empty; both add the amount after it.
	/// Type 2 only adds to the sum that Update shows later. Non-positive amounts, and fighters
	/// already at 3000 rage or more, show nothing.
	/// </summary>
	private void OnAddRageValue(CoreEvent ev)
	{
		// A payload with missing elements or wrong types ends up in the catch and is logged rather
		// than thrown into the event dispatcher.
		try {
			object[] param = ev.Data as object[];
			int rageValue = (int)param[0];
			int type = (int)param[1];
			if(rageValue <= 0) {
				return;
			}
			if(this.mFighter == null || this.mFighter.Rage >= 3000) {
				return;
			}
			object arg = null;
			if(param.Length > 2) {
				arg = param[2];
			}
			if(type == 0) {
				this.FlyWord(KeywordsMgr.T("MSG_BATTLE_HURT_RECOVERY"), 0.25f);
				this.FlyWord("+" + rageValue, 0.35f);
			}
			else if(type == 1) {
				string content = arg as string;
				if(!string.IsNullOrEmpty(content)) {
					this.FlyWord(content, 0.25f);
					this.FlyWord("+" + rageValue, 0.35f);
				}
			}
			else if(type == 2) {
				hurt_rage_sum += rageValue;
			}
		} catch(Exception ex) {
			Log.E("{0}, {1}", ex.Message, ex.StackTrace);
		}
	}

	private void OnDestroy()
	{
		this.UnRegisterEvents();
	}

	private void OnFighterRageChanged(CoreEvent ev)
	{
		try
		{
			// The payload is [fighter, diff]; only events for this panel's fighter refresh it.
			object[] args = ev.Data as object[];
			Fighter fighter = args[0] as Fighter;
			int diff = (int)args[1];
			if (fighter != this.mFighter)
			{
				return;
			}
			this.UpdateRage(diff);
		}
		catch (Exception ex)
		{
			Log.E("{0}:{1}", new object[]
			{
				ex.Message,
				ex.StackTrace
			});
		}
	}

	private void OnFighterDie(CoreEvent ev)
	{
		// The panel hides only when the event concerns this fighter and IsRealAlive is false.
		bool otherFighter = ev.Data != this.mFighter;
		if (!otherFighter)
		{
			if (!this.mFighter.IsRealAlive)
			{
				base.gameObject.SetActive(false);
			}
		}
	}


	/// <summary>
	/// These four handlers flip the visibility flags that gate the ready effect, then reapply them
	/// through UpdateRage.
	/// </summary>
	private void OnUIShow(CoreEvent e)
	{
		this.mIsBattleUIShow = true;
		if (this.mFighter != null)
		{
			this.UpdateRage(0);
		}
	}

	private void OnUIHide(CoreEvent e)
	{
		this.mIsBattleUIShow = false;
		if (this.mFighter != null)
		{
			this.UpdateRage(0);
		}
	}

	private void OnBattleScreenShow(CoreEvent e)
	{
		this.mIsBattleScreenShow = true;
		if (this.mFighter != null)
		{
			this.UpdateRage(0);
		}
	}

	private void OnBattleScreenHide(CoreEvent e)
	{
		this.mIsBattleScreenShow = false;
		if (this.mFighter != null)
		{
			this.UpdateRage(0);
		}
	}

	private void FirstFillFighter()
	{
		// Start sets mHasStart and the setter sets mFighter, so whichever of them runs last
		// performs the fill.
		bool cannotFill = !this.mHasStart || this.mHasFillFighter || this.mFighter == null;
		if (!cannotFill)
		{
			this.mSkill = this.mFighter.UltraSkill;
			// Clearing mFighter here makes later rage events fail the fighter match, and the null
			// checks in the visibility handlers stop them from reaching UpdateRage.
			if (this.mSkill == null || !this.mSkill.IsEnabled)
			{
				this.mFighter = null;
				this.mSkill = null;
				base.gameObject.SetActive(false);
			}
			else
			{
				UIUtility.FillImage(base.transform, "Mask/ImgGaySkill", ResMgr.Instance.LoadSprite(
						"ui/comm/skilllib", this.mSkill.SkillDataInfo.skillIcon), true);
				this.UpdateRage(0);
				this.mHasFillFighter = true;
			}
		}
	}

	private void UpdateRage(int diff)
	{
		if (this.mSlideRage != null)
		{
			// For example, 1500 rage against a cost of 3000 gives 0.5; the Slider clamps this to
			// its range, so rage above the cost reads as full.
			this.mSlideRage.value = (float)this.mFighter.Rage / (float)this.mSkill.RageCost;
		}
		if (this.mEfxActive != null)
		{
			this.mEfxActive.gameObject.SetActive(this.mIsBattleUIShow && this.mIsBattleScreenShow && this.mFighter.Rage >= this.mSkill.RageCost);
		}

		// With rage at zero, any kill rage still waiting to be shown is discarded.
		if(mFighter.Rage == 0) {
			hurt_rage_sum = 0;
		}
	}

	/// <summary>
	/// The line shows at once if the countdown has run out, otherwise it is queued; nextInterval is
	/// how long the following line must wait.
	/// </summary>
	private void FlyWord(string txt, float nextInterval = 0.35f)
	{
		if(mNextFlywordTime <= 0) {
			// 立即执行
			this.PerformFlyWord(txt, nextInterval);
		}
		else {
			// 延迟执行
			if(this.mDelayFlywordInfoList == null) {
				this.mDelayFlywordInfoList = new List<object[]>();
			}
			mDelayFlywordInfoList.Add(new object[]{txt, nextInterval});
		}
	}

	private void PerformFlyWord(string txt, float nextInterval)
	{
		if(mTextPanelFlyword == null) {
			return;
		}
		// Resetting the countdown here is what makes FlyWord calls in the same frame queue up
		// behind this line.
		mNextFlywordTime = nextInterval;
		// The clone copies the template's parent, scale and position. It needs an AutoFlyUIElement
		// component, and toggling it inactive then active re-fires OnDisable and OnEnable on its
		// components.
		GameObject go = GameObject.Instantiate(mTextPanelFlyword.gameObject);
		go.transform.SetParent(mTextPanelFlyword.parent);
		go.transform.localScale = mTextPanelFlyword.localScale;
		go.transform.localPosition = mTextPanelFlyword.localPosition;
		Text text = go.GetComponent<Text>();
		if(text != null) {
			text.text = txt;
		}
		AutoFlyUIElement fly = go.GetComponent<AutoFlyUIElement>();
		fly.autoDestroy = true;
		go.SetActive(false);
		go.SetActive(true);
	}
}
