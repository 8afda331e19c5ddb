/*
 * Drives an in-battle tutorial overlay: a singleton UI layer that shows a tip board and a pointing
 * finger, and sends taps or end-of-drag on its hit area either to a one-shot C# callback or to
 * functions of a Lua guide script. It also tells that script when left-side fighters' skills
 * become castable or stop being castable. Start registers the instance, builds the layer under the
 * UI root and listens for the guided-battle event. Setting GuideScript syncs the script to the
 * battle and takes a snapshot of the skills to watch, which FixedUpdate then polls. Update keeps
 * the tip board on screen by mirroring and moving it each frame the grid is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BattleLead : MonoBehaviour {
	/// <summary>
	/// Set in Start and cleared in OnDestroy; ListenSkillInfo reaches the overlay only through
	/// Instance, which is null before Start and after destruction.
	/// </summary>
	private static BattleLead mInstance;

	private Transform bgGrid = null;
	private Transform grpTip = null;
	private Text tipContent = null;
	private Transform fingerClick = null;
	private Transform fingerDrag = null;
	private GameObject skeletonAnimation = null;
	private Transform area = null;

	/// <summary>
	/// Lua module name that InvokeGuideFunction puts in front of each function name; an empty value
	/// turns every script call into a no-op.
	/// </summary>
	private string guideScript = string.Empty;

	[NoToLua]
	public delegate void CircleClickCallback();
	/// <summary>
	/// One-shot tap handler: the callback overload of ShowClickGuideFollow sets it, the plain
	/// overload clears it, and OnClickBgGrid clears it after its first call.
	/// </summary>
	private CircleClickCallback clickCb = null;
    private Vector2 resolution = Vector2.zero;
    /// <summary>
    /// True while Update has flipped grpTip horizontally; it makes the scale flip happen once per
    /// change of side rather than every frame.
    /// </summary>
    private bool mirrorTip = false;
    private Canvas mCanvas = null;
    /// <summary>
    /// Snapshot of watched skills built by InitListenSkills; null means FixedUpdate polls nothing.
    /// </summary>
    private List<ListenSkillInfo> mListenSkillInfos = null;

	public static BattleLead Instance {
		get {
			return mInstance;
		}
	}

	public string GuideScript {
		get {
            return guideScript;
        }
        // A non-empty name is synced to the battle and rebuilds the watched-skill list from the
        // fighters present at that moment; null or empty drops the list so polling stops.
        set {
        	guideScript = value;
        	if (!string.IsNullOrEmpty(guideScript)) {
        		BattleSystemNew.Instance.DoSyncScript(guideScript);
        		InitListenSkills();
        	} else {
        		mListenSkillInfos = null;
        	}
        }
	}

	// Use this for initialization
	void Start () {
		mInstance = this;
		Initialize();
		// OnDestroy removes this same handler, so the two calls must stay paired.
		EventMgr.Instance.AddEventListener(EventID.METHOD_GUIDE_GUIDEBATTLE, OnFightingStart);
	}

	void OnDestroy() {
		mInstance = null;
		EventMgr.Instance.RemoveEventListener(EventID.METHOD_GUIDE_GUIDEBATTLE, OnFightingStart);
	}

	/// <summary>
	/// Acts only when the battle asks for guided auto mode and auto mode is neither locked nor
	/// already on. It pauses, plays a voice line and points a tap guide at the auto switch; the tap
	/// switches auto mode, hides the overlay and resumes. Any exception, such as GetAutoSwitchGo
	/// returning null when the battle screen is not current, is swallowed.
	/// </summary>
	private void OnFightingStart(CoreEvent ev) {
		try {
			LogicBattle battle = BattleSystemNew.Instance.Battle;
			if(battle.CurrentBattleInfo.guide_automode && !battle.IsLockAutoMode && !battle.IsAutoCastSkill) {
				BattleSystemNew.Instance.DoPause(true);
				MusicMgr.Instance.PlaySound("res/guidevoice", "GuideVoice_14");
    			ShowClickGuideFollow(string.Empty, KeywordsMgr.T("MSG_GUIDE_SWITCH_AUTO_MODE"), string.Empty, GetAutoSwitchGo().transform, () => {
    				battle.SwitchAutoMode();
    				Hide();
    				BattleSystemNew.Instance.DoPause(false);
    			});
			}
		} catch (System.Exception) {
		}
	}

	private void Initialize() {
		// Reparents under the UI root and zeroes both offsets so the RectTransform fills its
		// parent; copying the root's layer keeps it on the same rendering layer as the rest of the
		// UI.
		transform.SetParent(UIManager.Instance.UIRoot.transform);
		gameObject.layer = UIManager.Instance.UIRoot.layer;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		gameObject.GetComponent<RectTransform>().offsetMin = Vector2.zero;
		gameObject.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        mCanvas = gameObject.GetComponent<Canvas>();
        if (mCanvas == null) {
            mCanvas = gameObject.AddComponent<Canvas>();
        }
        // Its own canvas with overrideSorting and order 10 draws the overlay above canvases with a
        // lower order; the GraphicRaycaster is what lets the area receive pointer events.
        mCanvas.overrideSorting = true;
        mCanvas.sortingOrder = 10;
        var grapRaycaster = gameObject.GetComponent<GraphicRaycaster>();
        if (grapRaycaster == null) {
            grapRaycaster = gameObject.AddComponent<GraphicRaycaster>();
        }

		// Child paths come from the prefab; a missing one throws, is logged, and leaves the fields
		// after it null.
		try {
			bgGrid = transform.Find("bgGrid");
			grpTip = transform.Find("GrpTooltip");
			tipContent = grpTip.Find("ImgBoard/LblContent").GetComponent<Text>();
			fingerClick = bgGrid.Find("LightNumber/ImgLightCircle/AnimeFingerTop");
			fingerDrag = bgGrid.Find("LightNumber/ImgLightCircle/AnimeFingerAoYi");
			skeletonAnimation = grpTip.Find("ImgFish/Fish").gameObject;
			area = bgGrid.Find("area");
			// Added here so EnableClick and EnableDrag find a trigger on area.
			var trigger = area.GetComponent<UIEventTriggerListener>();
			if (trigger == null) {
				trigger = area.gameObject.AddComponent<UIEventTriggerListener>();
			}

			Hide();
			// The root CanvasScaler's reference resolution serves as the screen size in canvas
			// units for Update's edge tests.
			resolution = UIManager.Instance.GetComponent<CanvasScaler>().referenceResolution;
		} catch (System.Exception e) {
			Log.E("{0}, {1}", e.StackTrace, e.Message);
		}
		// Runs again outside the try so the canvas is disabled even when a lookup above failed
		// before the first Hide.
		Hide();
	}

	[NoToLua]
	public GameObject GetSkillPanelOfFighter(Fighter fighter) {
		if (UIManager.Instance.CurrentScreen != null && UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN) {
			return (UIManager.Instance.CurrentScreen as UIBattleScreen).GetSkillPanelOfFighter(fighter);
		}
		return null;
	}

	[NoToLua]
	public GameObject GetAutoSwitchGo() {
		if (UIManager.Instance.CurrentScreen != null && UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN) {
			return (UIManager.Instance.CurrentScreen as UIBattleScreen).GetAutoSwitchGo();
		}
		return null;
	}

	[NoToLua]
	public GameObject GetUltraSkillPanel() {
		if (UIManager.Instance.CurrentScreen != null && UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN) {
			return (UIManager.Instance.CurrentScreen as UIBattleScreen).GetUltraSkillPanel();
		}
		return null;
	}

	// Update is called once per frame
	void Update () {
		// bgGridPosFix moves the grid's local position to its centre by correcting for the pivot:
		// a grid 200 wide with pivot x 0 at x = 100 has its centre at x = 200.
		if (bgGrid != null && bgGrid.gameObject.activeInHierarchy) {
			Vector3 tipBoardPosOffset = new Vector3(-250, -100);
			RectTransform rectTranBgGrid = bgGrid as RectTransform;
			float bgGridWidth = rectTranBgGrid.rect.width;
			float bgGridHeight = rectTranBgGrid.rect.height;
			Vector3 bgGridPosFix = rectTranBgGrid.localPosition + new Vector3((0.5f - rectTranBgGrid.pivot.x) * bgGridWidth, (0.5f - rectTranBgGrid.pivot.y) * bgGridHeight, 0);
			RectTransform rectTranGrpTip = grpTip as RectTransform;
			float tipWidth = rectTranGrpTip.rect.width;
			float tipHeight = rectTranGrpTip.rect.height;
			// Mirrors when a board placed 250 units left of the grid centre would cross the left
			// edge: with resolution x 1280, centre x -300 and tip width 400, -300 - 250 - 200 =
			// -750 < -640, so the offset turns positive and the board is flipped.
			if ((bgGridPosFix.x + tipBoardPosOffset.x - tipWidth * 0.5f) < (-resolution.x * 0.5f)) {
				tipBoardPosOffset = tipBoardPosOffset.SetX(-tipBoardPosOffset.x);
				if(!mirrorTip){
					grpTip.localScale = new Vector3(-1, 1, 1);
					if (tipContent != null) {
						// The label gets a negative x scale of its own so that, inside the flipped
						// board, the two flips cancel and the text still reads left to right.
						tipContent.transform.localScale = tipContent.transform.localScale.SetX(-Mathf.Abs(tipContent.transform.localScale.x));
					}
					mirrorTip = true;
				}
			} else {
				if (mirrorTip) {
					grpTip.localScale = new Vector3(1, 1, 1);
					if (tipContent != null) {
						tipContent.transform.localScale = tipContent.transform.localScale.SetX(Mathf.Abs(tipContent.transform.localScale.x));
					}
					mirrorTip = false;
				}
			}

			// If a board 100 units below the grid would pass the bottom edge, the offset moves to
			// 210 above.
			if ((bgGridPosFix.y + tipBoardPosOffset.y - tipHeight * 0.5f) < (-resolution.y * 0.5f)) {
				tipBoardPosOffset = tipBoardPosOffset.SetY(210);
			}

			// The board is pinned to the left edge, or to the right edge when mirrored, and to the
			// bottom edge while the offset points down; otherwise its bottom sits at the vertical
			// centre. Example: width 1280 and tip width 400, not mirrored, gives x = -640 + 200 =
			// -440.
			Vector3 toPos = Vector3.zero;
			if (!mirrorTip) {
				toPos.x = -resolution.x * 0.5f + tipWidth * 0.5f;
			} else {
				toPos.x = resolution.x * 0.5f - tipWidth * 0.5f;
			}
			if (tipBoardPosOffset.y < 0) {
				toPos.y = -resolution.y * 0.5f + tipHeight * 0.5f;
			} else {
				toPos.y = tipHeight * 0.5f;
			}
			grpTip.localPosition = toPos;
		}
	}

	void FixedUpdate() {
		// Polled on the physics step; each Validate compares castability with the previous poll
		// and tells the script about any change.
		if (mListenSkillInfos != null) {
			foreach(var listenSkillInfo in mListenSkillInfos) {
				listenSkillInfo.Validate();
			}
		}
	}

	/// <summary>
	/// Attaches an AutoFollow to the grid aimed at followObject, then shows the guide with the
	/// given type: 0 shows the tap finger, 1 the drag finger.
	/// </summary>
	public void ShowGuideFollow(string strTitle, string strContent, string spineName, int type, Transform followObject) {
		var autoFollow = bgGrid.GetComponent<AutoFollow>();
		if (autoFollow == null) {
			autoFollow = bgGrid.gameObject.AddComponent<AutoFollow>();
		}
		autoFollow.followTarget = followObject;
		ShowGuideAtPosition(strTitle, strContent, spineName, type, followObject.position);
	}

	public void ShowClickGuideFollow(string strTitle, string strContent, string spineName, Transform followObject) {
		var autoFollow = bgGrid.GetComponent<AutoFollow>();
		if (autoFollow == null) {
			autoFollow = bgGrid.gameObject.AddComponent<AutoFollow>();
		}
		autoFollow.followTarget = followObject;
		// Clears any pending callback, so a tap with no callback falls through to the script's
		// OnClickCircle.
		clickCb = null;
		ShowGuideAtPosition(strTitle, strContent, spineName, 0, followObject.position);
	}

	[NoToLua]
	public void ShowClickGuideFollow(string strTitle, string strContent, string spineName, Transform followObject, CircleClickCallback cb) {
		ShowClickGuideFollow(strTitle, strContent, spineName, followObject);
		// Set after the inner call because that call clears clickCb.
		clickCb = cb;
	}

	/// <summary>
	/// Enables the canvas and board, sets the text with title and content joined by two spaces, and
	/// swaps the spine animation only for a non-empty name. For type 0 or 1 it shows the matching
	/// finger and wires only the matching input; any other type leaves the fingers and handlers as
	/// they were. clearFollowTarget detaches the grid's AutoFollow target.
	/// </summary>
	public void ShowGuideAtPosition(string title, string content, string spineName, int type, Vector3 position, bool clearFollowTarget = false) {
		Show();

		if (string.IsNullOrEmpty(title)) {
			tipContent.text = content;
		}
		else {
			tipContent.text = title + "  " + content;
		}

		if (!string.IsNullOrEmpty(spineName)) {
			UIUtility.SetSpineAnimationName(skeletonAnimation, spineName);
		}

		grpTip.gameObject.SetActive(true);
		if (clearFollowTarget) {
			var autoFollow = bgGrid.GetComponent<AutoFollow>();
			if (autoFollow != null) {
				autoFollow.followTarget = null;
			}
		}

		if (type == 0) {
			fingerClick.gameObject.SetActive(true);
			fingerDrag.gameObject.SetActive(false);
			EnableClick();
			DisableDrag();
		} else if (type == 1) {
			fingerClick.gameObject.SetActive(false);
			fingerDrag.gameObject.SetActive(true);
			EnableDrag();
			DisableClick();
		}
		bgGrid.gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides only the canvas and board; the object and bgGrid stay active, so Update and
	/// FixedUpdate keep running.
	/// </summary>
	public void Hide() {
        if (mCanvas != null) {
            mCanvas.enabled = false;
        }
		if (grpTip != null)
			grpTip.gameObject.SetActive(false);
	}

	public void Show() {
        if (mCanvas != null) {
            mCanvas.enabled = true;
        }
        if (grpTip != null)
			grpTip.gameObject.SetActive(true);
	}

	private void EnableClick() {
		var trigger = area.GetComponent<UIEventTriggerListener>();
		// Assigns only when no handler is set, so an existing onClick is kept.
		if (trigger != null && trigger.onClick == null)
			trigger.onClick = OnClickBgGrid;
	}

	private void DisableClick() {
		var trigger = area.GetComponent<UIEventTriggerListener>();
		if (trigger != null && trigger.onClick != null)
			trigger.onClick = null;
	}

	private void EnableDrag() {
		var trigger = area.GetComponent<UIEventTriggerListener>();
		if (trigger != null && trigger.onEndDrag == null)
			trigger.onEndDrag = OnDragBgGrid;
	}

	private void DisableDrag() {
		var trigger = area.GetComponent<UIEventTriggerListener>();
		if (trigger != null && trigger.onEndDrag != null)
			trigger.onEndDrag = null;
	}

	/// <summary>
	/// A pending C# callback takes priority and fires once; otherwise the tap goes to the script.
	/// </summary>
	private void OnClickBgGrid() {
		if (clickCb != null) {
			clickCb();
			clickCb = null;
		} else {
			InvokeGuideFunction("OnClickCircle");
		}
	}

	private void OnDragBgGrid() {
		InvokeGuideFunction("OnDragCricle");
	}

	[NoToLua]
	public void InvokeGuideFunction(string funName, params object[] args) {
		if (string.IsNullOrEmpty(GuideScript)) {
			return;
		}
		var func = GuideScript + "." + funName;
		if (LuaScriptMgr.Instance.GetLuaFunction(func) != null) {
			if (args == null || args.Length == 0) {
				LuaScriptMgr.Instance.CallLuaFunction(func);
			} else {
				LuaScriptMgr.Instance.CallLuaFunction(func, args);
			}
		}
	}

	/// <summary>
	/// Watches the advance and ultra skills, when enabled, of each undisposed left-side fighter;
	/// fighters that arrive later are not added until GuideScript is set again.
	/// </summary>
	private void InitListenSkills() {
		mListenSkillInfos = new List<ListenSkillInfo>();
		foreach(var fighter in BattleSystemNew.Instance.Battle.FighterMgr.Fighters) {
			if (fighter.TeamSide != TeamSide.LEFT) {
				continue;
			}
			if (fighter.IsDisposed || fighter.Actor.IsDisposed) {
				continue;
			}
			if (fighter.AdvanceSkill != null && fighter.AdvanceSkill.IsEnabled) {
				mListenSkillInfos.Add(new ListenSkillInfo(fighter, fighter.AdvanceSkill));
			}
			if (fighter.UltraSkill != null && fighter.UltraSkill.IsEnabled) {
				mListenSkillInfos.Add(new ListenSkillInfo(fighter, fighter.UltraSkill));
			}
		}
	}

	/// <summary>
	/// Edge detector for one fighter's skill. The constructor records the starting castability, so
	/// a skill already castable at snapshot time raises no enable event until it drops and comes
	/// back.
	/// </summary>
	private class ListenSkillInfo {
		public ListenSkillInfo(Fighter fighter, BaseSkill skill) {
			this.Fighter = fighter;
			this.Skill = skill;
			this.CanCast = fighter.CanDoSkill(skill.SkillTypeID);
		}

		public Fighter Fighter { get; private set; }
		public BaseSkill Skill { get; private set; }
		public bool CanCast { get; private set; }

		public void Validate() {
			var newValue = Fighter.CanDoSkill(Skill.SkillTypeID);
            // A change from false to true reports OnSkillEnable with the skill id and the panel to
            // point at: the fighter's skill panel for advance, the ultra panel for ultimate. A
            // change from true to false reports OnSkillDisable only while Skill.IsValid, and
            // CanCast is updated on every poll.
            if (!CanCast && newValue == true) {
				if (Skill.SkillTypeID == SkillBaseType.ADVANCE) {
					BattleLead.Instance.InvokeGuideFunction("OnSkillEnable", Skill.Id, BattleLead.Instance.GetSkillPanelOfFighter(Fighter));
				} else if (Skill.SkillTypeID == SkillBaseType.ULTIMATE) {
					BattleLead.Instance.InvokeGuideFunction("OnSkillEnable", Skill.Id, BattleLead.Instance.GetUltraSkillPanel());
				}
			} else if (CanCast && !newValue && Skill.IsValid) {
				BattleLead.Instance.InvokeGuideFunction("OnSkillDisable", Skill.Id);
			}
			CanCast = newValue;
		}
	}
}
