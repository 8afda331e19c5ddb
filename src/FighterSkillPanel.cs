/*
 * Drives one fighter's portrait panel in battle. It shows life and mana sliders and tints the icon
 * for normal, low-life, disabled or dead. It also shows a debuff flag, an effect when the advance
 * skill is affordable while the battle UI and screen are visible, and floating text for skills,
 * buffs and hit-fly events. FirstFillFellow runs once Start has run and a fighter is set; it
 * paints everything through UpdateAll and only then registers listeners, with mHasRegistered
 * keeping adding and removing paired. All floating text is queued, and Update releases it one line
 * at a time, each styled by its event type's configuration.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FighterSkillPanel : MonoBehaviour
{
	private const string element_path_grp_fellow = "GrpHero0/AnimeSkillEnable/GrpFellow";
	private const string element_path_fellow_img_fellow = "ImgFellow";
	private const string element_path_fellow_img_frame = "ImgFrame";
	private const string element_path_img_skill_type = "GrpHero0/AnimeSkillEnable/ImgSKillType";
	private const string element_path_slider_blood = "GrpSlider/BloodSlider";
	private const string element_path_slider_mana = "GrpSlider/YellowSlider";
	private const string element_path_efx_skill_enable = "SkillEnable";
	private const string element_path_efx_touch = "Touch";
	private const string element_path_tag_assit = "Assist";
	private const string element_path_img_debuff = "Debuff";
	private const string element_path_txt_panel_flyword = "GrpFlyword/Text";
	/// <summary>
	/// The four tints are applied to both the icon and its frame by the IconState setter.
	/// </summary>
	private static Color FighterIconNormalColor = Color.white;
	private static Color FighterIconDisableColor = new Color(0.39f, 0.39f, 0.39f, 1f);
	private static Color FighterIconLowLifeColor = new Color(1f, 0.32f, 0.32f, 1f);
	private static Color FighterIconDeadColor = new Color(0.13f, 0.13f, 0.13f, 1f);
	private Fighter mFighter;
	private Image mImgIcon;
	private Image mImgFrame;
	private Slider mBloodSlider;
	private Slider mManaSlider;
	private GameObject mEfxSkillEnable;
	private GameObject mEfxTouch;
	private Image mImgDebuff;
	private FighterIconState mIconState;
	private Transform mTextPanelFlyword;
	private bool mHasStart;
	private bool mHasFillFellow;
	/// <summary>
	/// Guards against adding listeners twice, and makes UnRegisterEvents a no-op when nothing is
	/// registered.
	/// </summary>
	private bool mHasRegistered;
	/// <summary>
	/// Pending floating text as {text, event type as int} pairs, consumed oldest first by Update.
	/// </summary>
	private List<object[]> mDelayFlywordInfoList;
	private BattleUIConfig mUIConfig;
	private bool mIsBattleUIShow = true;
	private bool mIsBattleScreenShow = true;
	/// <summary>
	/// Seconds since the last line left the queue; it starts high so the first queued line shows on
	/// the next frame.
	/// </summary>
	private float mTimeToLastFlyword = 9999;
	
	public UIEffectCfg EffectCfg { get; set; }

	public Fighter Fighter
	{
		get
		{
			return this.mFighter;
		}
		// Setting null removes the listeners; setting another fighter refills the panel, which is
		// skipped until Start has run.
		set
		{
			bool sameFighter = this.mFighter == value;
			if (!sameFighter)
			{
				this.mFighter = value;
				this.mHasFillFellow = false;
				if (this.mFighter == null)
				{
					this.UnRegisterEvents();
				}
				else
				{
					this.FirstFillFellow();
				}
			}
		}
	}

	public FighterIconState IconState
	{
		get
		{
			return this.mIconState;
		}
		set
		{
			// The tints change only on an actual state change; a state outside the four cases
			// leaves the colors as they are.
			bool sameState = this.mIconState == value;
			if (!sameState)
			{
				this.mIconState = value;
				if (this.mImgIcon != null)
				{
					switch (this.mIconState)
					{
					case FighterIconState.Normal:
						this.mImgIcon.color = FighterIconNormalColor;
						break;
					case FighterIconState.Disable:
						this.mImgIcon.color = FighterIconDisableColor;
						break;
					case FighterIconState.LowLife:
						this.mImgIcon.color = FighterIconLowLifeColor;
						break;
					case FighterIconState.Dead:
						this.mImgIcon.color = FighterIconDeadColor;
						break;
					}
				}
				if (this.mImgFrame != null)
				{
					switch (this.mIconState)
					{
					case FighterIconState.Normal:
						this.mImgFrame.color = FighterIconNormalColor;
						break;
					case FighterIconState.Disable:
						this.mImgFrame.color = FighterIconDisableColor;
						break;
					case FighterIconState.LowLife:
						this.mImgFrame.color = FighterIconLowLifeColor;
						break;
					case FighterIconState.Dead:
						this.mImgFrame.color = FighterIconDeadColor;
						break;
					}
				}
			}
		}
	}

	private void Start()
	{
		// The battle UI config supplies the debuff flag list; if it is not found, UpdateBuffFlag
		// leaves the flag as Start hid it.
		this.mUIConfig = UIUtility.GetComponentByPath<BattleUIConfig>(UIManager.Instance.transform, "UIBattleScreen/BattleUIScreen", false);
		UIUtility.RecreateMaskMaterial(base.gameObject);
		UIUtility.SetVisible(base.transform, element_path_img_skill_type, false);
		Transform transform = base.transform.Find(element_path_grp_fellow);
		// The icon and frame are looked up under the first child of the fellow group, the same
		// child FirstFillFellow fills with the skin.
		if (transform != null && transform.childCount > 0)
		{
			this.mImgIcon = UIUtility.GetComponentByPath<Image>(transform.GetChild(0), element_path_fellow_img_fellow, false);
			this.mImgFrame = UIUtility.GetComponentByPath<Image>(transform.GetChild(0), element_path_fellow_img_frame, false);
		}
		this.mBloodSlider = UIUtility.GetComponentByPath<Slider>(base.gameObject, element_path_slider_blood, false);
		this.mManaSlider = UIUtility.GetComponentByPath<Slider>(base.gameObject, element_path_slider_mana, false);
		this.mEfxSkillEnable = UIUtility.FindGo(base.transform, element_path_efx_skill_enable);
		this.mEfxTouch = UIUtility.FindGo(base.transform, element_path_efx_touch);
		this.mImgDebuff = UIUtility.GetComponentByPath<Image>(base.gameObject, element_path_img_debuff, false);
		this.mTextPanelFlyword = base.transform.Find(element_path_txt_panel_flyword);

		// The effects and the debuff flag start hidden until the state updates decide otherwise.
		if (this.mEfxSkillEnable != null)
		{
			this.mEfxSkillEnable.SetActive(false);
		}
		if (this.mEfxTouch != null)
		{
			this.mEfxTouch.SetActive(false);
		}
		if (this.mImgDebuff != null)
		{
			this.mImgDebuff.gameObject.SetActive(false);
		}
		this.mTimeToLastFlyword = 9999;
		this.InitBtnListener();
		this.mHasStart = true;
		// Fills here if a fighter was assigned before Start ran.
		this.FirstFillFellow();
	}

	void Update()
	{
		this.mTimeToLastFlyword += Time.deltaTime;
		// A line leaves only after more than 0.25 seconds since the previous one. For example,
		// three lines queued in one frame show roughly 0.25 seconds apart. The timer resets even
		// if PerformFlyWord drops the line.
		if (this.mTimeToLastFlyword > 0.25f && this.mDelayFlywordInfoList != null && this.mDelayFlywordInfoList.Count > 0)
		{
			object[] param = this.mDelayFlywordInfoList[0];
			this.mDelayFlywordInfoList.RemoveAt(0);
			this.PerformFlyWord((string)param[0], (BattleMessageCfg.PanelFlywordEventType)(int)param[1]);
			this.mTimeToLastFlyword = 0;
		}
	}

	private void OnDestroy()
	{
		this.UnRegisterEvents();
	}

	private void RegisterEvents()
	{
		// Called from FirstFillFellow only after UpdateAll, so handlers never run before the panel
		// has its first values.
		if (!this.mHasRegistered)
		{
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_LIFE_CHANGED, new CoreEvent.EventCallback(this.OnFighterLifeChange));
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_MANA_CHANGED, new CoreEvent.EventCallback(this.OnFighterManaChange));
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_DIE, new CoreEvent.EventCallback(this.OnFighterDie));
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_RELIVE, new CoreEvent.EventCallback(this.OnFighterRelive));
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_DISPOSE, new CoreEvent.EventCallback(this.OnFighterDispose));
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_UI, new CoreEvent.EventCallback(this.OnUIShow));
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_UI, new CoreEvent.EventCallback(this.OnUIHide));
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_SCREEN, new CoreEvent.EventCallback(this.OnBattleScreenShow));
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_SCREEN, new CoreEvent.EventCallback(this.OnBattleScreenHide));
			
			EventMgr.Instance.AddEventListener(ClientEvents.FighterEnterSkill, OnEnterSkill);
			EventMgr.Instance.AddEventListener(ClientEvents.FighterCastBuff, OnCastBuff);
			EventMgr.Instance.AddEventListener(ClientEvents.FighterAddBuff, OnAddBuff);
			EventMgr.Instance.AddEventListener(ClientEvents.FighterHitFly, OnHitFly);
			this.mHasRegistered = true;
		}
	}

	private void UnRegisterEvents()
	{
		bool notRegistered = !this.mHasRegistered;
		if (!notRegistered)
		{
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_LIFE_CHANGED, new CoreEvent.EventCallback(this.OnFighterLifeChange));
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_MANA_CHANGED, new CoreEvent.EventCallback(this.OnFighterManaChange));
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_DIE, new CoreEvent.EventCallback(this.OnFighterDie));
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_RELIVE, new CoreEvent.EventCallback(this.OnFighterRelive));
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_DISPOSE, new CoreEvent.EventCallback(this.OnFighterDispose));
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_UI, new CoreEvent.EventCallback(this.OnUIShow));
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_UI, new CoreEvent.EventCallback(this.OnUIHide));
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_SCREEN, new CoreEvent.EventCallback(this.OnBattleScreenShow));
			EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_SCREEN, new CoreEvent.EventCallback(this.OnBattleScreenHide));
			
			EventMgr.Instance.RemoveEventListener(ClientEvents.FighterEnterSkill, OnEnterSkill);
			EventMgr.Instance.RemoveEventListener(ClientEvents.FighterCastBuff, OnCastBuff);
			EventMgr.Instance.RemoveEventListener(ClientEvents.FighterAddBuff, OnAddBuff);
			EventMgr.Instance.RemoveEventListener(ClientEvents.FighterHitFly, OnHitFly);
			this.mHasRegistered = false;
		}
	}
	
	private void OnEnterSkill(CoreEvent ev)
	{
		object[] args = ev.Data as object[];
		// Reacts only to payloads of [fighter, skill] for this fighter with NpcId 0, and only for
		// the advance skill type, whose name is shown.
		if (mFighter == null || args == null || args.Length != 2 || args[0] as Fighter != mFighter || mFighter.NpcId != 0)
		{
			return;
		}
		BaseSkill skill = args[1] as BaseSkill;
		if (skill != null && skill.SkillTypeID == (int) SkillType.Advance)
		{
			this.FlyWord(skill.SkillName, BattleMessageCfg.PanelFlywordEventType.CastSkill);
		}
	}
	
	private void OnCastBuff(CoreEvent ev)
	{
		object[] args = ev.Data as object[];
		// The payload has four elements; the buff data sits at index 2, and only its configured
		// cast text is shown.
		if (args == null || args.Length != 4)
		{
			return;
		}
		Fighter fighter = args[0] as Fighter;
		if (fighter != mFighter)
		{
			return;
		}
		BuffData buffData = args[2] as BuffData;
		if (buffData == null)
		{
			return;
		}
		BattleMessageCfg.BuffTextCfg buffTextCfg = BattleMessageCfg.Instance.GetBuffTextCfg(buffData.buffID);
		if (buffTextCfg != null)
		{
			if (!string.IsNullOrEmpty(buffTextCfg.cast))
			{
				this.FlyWord(buffTextCfg.cast, BattleMessageCfg.PanelFlywordEventType.CastBuff);
			}
		}
	}
	
	private void OnAddBuff(CoreEvent ev)
	{
		object[] args = ev.Data as object[];
		// The payload is [fighter, battle buff]. A buff whose text config has both texts queues
		// the negative line first, then the positive one.
		if (args == null || args.Length != 2)
		{
			return;
		}
		Fighter fighter = args[0] as Fighter;
		if (fighter != mFighter)
		{
			return;
		}
		BattleBuff battleBuff = args[1] as BattleBuff;
		if (battleBuff == null)
		{
			return;
		}
		BattleMessageCfg.BuffTextCfg buffTextCfg = BattleMessageCfg.Instance.GetBuffTextCfg(battleBuff.BuffId);

		if (buffTextCfg != null)
		{
			if (!string.IsNullOrEmpty(buffTextCfg.negativeEffect))
			{
				this.FlyWord(buffTextCfg.negativeEffect, BattleMessageCfg.PanelFlywordEventType.NegativeBuff);
			}
			if (!string.IsNullOrEmpty(buffTextCfg.positiveEffect))
			{
				this.FlyWord(buffTextCfg.positiveEffect, BattleMessageCfg.PanelFlywordEventType.PositiveBuff);
			}
		}
	}
	
	private void OnHitFly(CoreEvent ev)
	{
		// If the first fighter is this panel's fighter the hit-fly text is shown; otherwise the
		// second fighter is checked for the be-hit-fly text. When both match, only the first text
		// is shown.
		object[] args = ev.Data as object[];
		if (args == null || args.Length != 2)
		{
			return;
		}
		Fighter fighter = args[0] as Fighter;
		if (fighter == mFighter)
		{
			FlyWord(KeywordsMgr.T("MSG_HIT_FLY"), BattleMessageCfg.PanelFlywordEventType.HitFly);
			return;
		}
		Fighter fighter2 = args[1] as Fighter;
		if (fighter2 == mFighter)
		{
			FlyWord(KeywordsMgr.T("MSG_BE_HIT_FLY"), BattleMessageCfg.PanelFlywordEventType.BeHitFly);
			return;
		}
	}
	
	private void FlyWord(string txt, BattleMessageCfg.PanelFlywordEventType evt)
	{
		// Unlike the ultra panel, lines are always queued here; the enum is stored as int and cast
		// back in Update.
		if(this.mDelayFlywordInfoList == null) {
			this.mDelayFlywordInfoList = new List<object[]>();
		}
		mDelayFlywordInfoList.Add(new object[]{txt, (int)evt});
	}
	
	private void PerformFlyWord(string txt, BattleMessageCfg.PanelFlywordEventType evt)
	{
		// A line is dropped if its event type has no config, its text is empty, or the template is
		// missing. The config time is in milliseconds, so 1500 becomes 1.5 seconds of flight.
		BattleMessageCfg.PanelFlywordCfg cfg = BattleMessageCfg.Instance.GetPanelFlywordCfg((int)evt);
		if(mTextPanelFlyword == null || cfg == null || string.IsNullOrEmpty(txt)) {
			return;
		}
		GameObject go = GameObject.Instantiate(mTextPanelFlyword.gameObject);
		go.transform.SetParent(mTextPanelFlyword.parent);
		go.transform.localScale = mTextPanelFlyword.localScale;
		go.transform.localPosition = mTextPanelFlyword.localPosition;
		Text text = go.GetComponent<Text>();
		if(text != null) {
			text.text = txt;
			text.color = cfg.color;
			text.fontSize = cfg.fontSize;
		}
		// The clone needs an AutoFlyUIElement component; toggling it inactive then active re-fires
		// OnDisable and OnEnable so it starts with the new settings.
		AutoFlyUIElement fly = go.GetComponent<AutoFlyUIElement>();
		fly.autoDestroy = true;
		fly.time = cfg.time / 1000f;
		go.SetActive(false);
		go.SetActive(true);
	}
	

	private void OnFighterLifeChange(CoreEvent ev)
	{
		// Life, mana, die, relive and dispose events carry the fighter itself as data, compared by
		// reference.
		if (ev.Data == this.mFighter)
		{
			this.UpdateBlood();
		}
	}

	private void OnFighterManaChange(CoreEvent ev)
	{
		// Mana also gates the advance skill, so the ready effect is re-evaluated along with the
		// slider.
		if (ev.Data == this.mFighter)
		{
			this.UpdateMana();
			this.UpdateSkillState();
		}
	}

	private void OnFighterDie(CoreEvent ev)
	{
		if (ev.Data == this.mFighter)
		{
			// The icon updates first. Listeners are dropped only when IsRealAlive is false, so a
			// fighter still really alive gets the Dead tint and keeps listening for relive events.
			this.UpdateIconState();
			if (!this.mFighter.IsRealAlive)
			{
				this.UnRegisterEvents();
			}
		}
	}

	private void OnFighterRelive(CoreEvent ev)
	{
		if (ev.Data == this.mFighter)
		{
			this.UpdateIconState();
		}
	}

	private void OnFighterDispose(CoreEvent ev)
	{
		if (ev.Data == this.mFighter)
		{
			this.UnRegisterEvents();
		}
	}

	private void OnUIShow(CoreEvent ev)
	{
		// These four handlers flip the visibility flags that gate the ready effect and re-evaluate
		// it when a fighter is set.
		this.mIsBattleUIShow = true;
		if (this.mFighter != null)
		{
			this.UpdateSkillState();
		}
	}

	private void OnUIHide(CoreEvent ev)
	{
		this.mIsBattleUIShow = false;
		if (this.mFighter != null)
		{
			this.UpdateSkillState();
		}
	}

	private void OnBattleScreenShow(CoreEvent ev)
	{
		this.mIsBattleScreenShow = true;
		if (this.mFighter != null)
		{
			this.UpdateSkillState();
		}
	}

	private void OnBattleScreenHide(CoreEvent ev)
	{
		this.mIsBattleScreenShow = false;
		if (this.mFighter != null)
		{
			this.UpdateSkillState();
		}
	}

	private void UpdateAll()
	{
		// Paints every part of the panel from the fighter's current values; FirstFillFellow calls
		// it before registering listeners.
		this.UpdateBlood();
		this.UpdateMana();
		this.UpdateIconState();
		this.UpdateSkillState();
		this.UpdateBuffFlag();
	}

	private void InitBtnListener()
	{
		// The Button on GrpHero0 is disabled so clicks are handled only by the trigger listener
		// below; the GrpHero0 child must exist.
		Transform transform = base.transform.Find("GrpHero0");
		Button button = transform.GetComponent<Button>();
		if (button != null)
		{
			button.enabled = false;
		}
		UIEventTriggerListener triggerListener = base.GetComponent<UIEventTriggerListener>();
		if (triggerListener == null)
		{
			triggerListener = base.gameObject.AddComponent<UIEventTriggerListener>();
		}
		triggerListener.onClick = delegate()
		{
			// Arranges the advance skill only when auto-cast is off, no skill is already arranged,
			// and the fighter can cast it; the touch effect is then re-activated for 0.8 seconds.
			if (this.mFighter != null && !this.mFighter.Battle.IsAutoCastSkill && this.mFighter.ArrangedSkillType < 0 && this.mFighter.CanDoSkill(SkillType.Advance))
			{
				this.mFighter.ArrangeManualSkill(SkillType.Advance);
				UIBasePage.ReActiveGoForTime(this.mEfxTouch, 0.8f);
			}
		};
		triggerListener.SetSafeEnable(true);
	}

	private void FirstFillFellow()
	{
		if (this.mFighter == null || this.mHasFillFellow || !this.mHasStart)
		{
			return;
		}
		// The assist tag shows for fighters with a positive NpcId.
		UIUtility.SetVisible(base.transform, element_path_tag_assit, this.mFighter.NpcId > 0);
		Transform transform = base.transform.Find(element_path_grp_fellow);
		bool missingGroup = transform == null;
		if (!missingGroup)
		{
			Transform parent = transform.GetChild(0);

			bool missingParent = parent == null;
			if (!missingParent)
			{
				// The fill flag is set only after the skin is filled and listeners are registered,
				// so a missing group leaves the panel unfilled and a later fighter assignment
				// tries again.
				UIUtility.FillFellowSkin(this.mFighter.Actor, parent.gameObject, true, true, 0);
				this.UpdateAll();
				this.RegisterEvents();
				this.mHasFillFellow = true;
			}
		}
	}

	private void UpdateBlood()
	{
		// For example, 250 of 1000 life gives 0.25; any value outside 0 to 1 is clamped.
		this.mBloodSlider.value = Mathf.Clamp01((float)this.mFighter.Life / (float)this.mFighter.MaxLife);
	}

	private void UpdateMana()
	{
		this.mManaSlider.value = Mathf.Clamp01((float)this.mFighter.Mana / (float)this.mFighter.MaxMana);

	}

	private void UpdateSkillState()
	{
		BaseSkill advanceSkill = this.mFighter.AdvanceSkill;
		// The effect lights only while both visibility flags are set, the fighter is alive, the
		// advance skill is enabled and mana covers its cost; for example, 80 mana against a cost
		// of 100 keeps it off.
		bool skillReady = mIsBattleUIShow && mIsBattleScreenShow
		            && this.mFighter.IsAlive
		            && advanceSkill.IsEnabled
		            && this.mFighter.Mana >= advanceSkill.ManaCost;
		this.mEfxSkillEnable.SetActive(skillReady);
	}

	private void UpdateIconState()
	{
		// Disposed fighters, and fighters that are not really alive, get Disable. A fighter that
		// is really alive but not alive gets Dead. An alive fighter below 20% of max life gets
		// LowLife: with a max of 1000, 199 life is LowLife and 200 is Normal.
		bool notDisposed = !this.mFighter.IsDisposed;
		FighterIconState fighterIconState;

		if (notDisposed)
		{
			if (!this.mFighter.IsRealAlive)
			{
				fighterIconState = FighterIconState.Disable;
			}
			else
			{
				bool isAlive = this.mFighter.IsAlive;
				if (isAlive)
				{
					bool lowLife = this.mFighter.Life < this.mFighter.MaxLife * 0.2f;
					if (!lowLife)
					{
						fighterIconState = FighterIconState.Normal;
					}
					else
					{
						fighterIconState = FighterIconState.LowLife;
					}
				}
				else
				{
					fighterIconState = FighterIconState.Dead;
				}
			}
		}
		else
		{
			fighterIconState = FighterIconState.Disable;
		}
		this.IconState = fighterIconState;
	}

	private void UpdateBuffFlag()
	{
		// The first config in list order whose buff type the fighter has sets the sprite and shows
		// the flag; if none match, the flag is hidden.
		if(mFighter == null || mImgDebuff == null || mUIConfig == null) {
			return;
		}
		List<BuffUIFlagCfg> cfgList = mUIConfig.buffFlags;
		for (int i = 0; i < cfgList.Count; i++)
		{
			if (mFighter.HaveBuffType((int) cfgList[i].buffType))
			{
				mImgDebuff.sprite = cfgList[i].sprite;
				mImgDebuff.gameObject.SetActive(true);
				return;
			}
		}
		mImgDebuff.gameObject.SetActive(false);
	}
}
