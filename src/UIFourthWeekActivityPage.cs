/*
 * Drives a seven-day activity page: a row of day tabs, and for the selected day three sections,
 * which are a daily welfare gift, a task list and a list of discounted purchases. InitializePage
 * wires up the view and asks the activity data for quest status. Its callback, InitSevenDayInfo,
 * works out the current day, unlocks the day tabs up to it, and switches on a section tab and a
 * day tab; their toggle handlers then fill the chosen section. The section fills, cell binders and
 * claim handlers all read the shared selection mCurDay and mCurDayInfo, so both must be set before
 * any section is filled. Server results arrive through three event listeners that refresh the
 * visible section and red points, and Update ticks once a second to show the remaining time,
 * unlock a newly opened day and close the page when the activity ends.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIFourthWeekActivityPage : UIBasePage {
	/// <summary>
	/// Source of the seven day infos, open day, end time and every request this page sends. It is
	/// taken from the local player in InitOpenParam and released in Dispose.
	/// </summary>
	private FourthWeekActivityData mActivityData;
	private Text mLblEndTime;
	
	/// <summary>
	/// Gates the countdown in Update. It becomes true only after InitSevenDayInfo has read the end
	/// time, so Update never counts against an unset mEndTime.
	/// </summary>
	private bool mIsStartCalculationTime = false;
	
	private int mCurrentWeek = 4;
	
	private LocalPlayerInfoData mLocal;
	private SceneData mSceneMgr;
	
	/// <summary>
	/// Copied from the activity's calculated end time. Both the current-day calculation and the
	/// countdown subtract the synced local time from it.
	/// </summary>
	private DateTime mEndTime;
	/// <summary>
	/// One-based selected day. SevenDayInfos is indexed with mCurDay - 1. The same value keys the
	/// section red points and the per-day task tab text, and it is sent with welfare and purchase
	/// requests.
	/// </summary>
	private int mCurDay;
	/// <summary>
	/// Number of days already open. It starts at 1, is replaced by the activity's OpenDay in
	/// InitSevenDayInfo, and is recomputed by Update as 7 minus the whole days left.
	/// </summary>
	private int mOpenDayCount = 1;//默认
	
	//默认进来都是奖励部分
	private Toggle[] mActivityTog;
	/// <summary>
	/// Exactly one of these three section roots is active at a time. SetActivityTabs and the
	/// refresh handlers use activeSelf to find out which section to redraw.
	/// </summary>
	private GameObject mPrizePart;
	private GameObject mTaskPart;
	private GameObject mBuyPart;
	
	//当日福利
	private SevenDaysItem mCurDayInfo;
	
	//当日福利部分
	private GameObject mInstanceWelfareItem;
	/// <summary>
	/// Parent of the welfare item clones. Each clone is named after the template plus its index
	/// (template name + "0", + "1", …), and FillPrizePart finds existing clones again by that name.
	/// </summary>
	private GameObject mInstanceWelfareContainer;
	
	//当日任务部分
	private List<TaskItem> mTaskList;
	/// <summary>
	/// List bound to the purchase scroll view. It is reassigned from the selected day in
	/// FillBuyPart, and the cell index and the buy button parameter both index into it.
	/// </summary>
	private List<SevenDayHalfPriceItem> mHalfPriceItemList;
	/// <summary>
	/// The task list (mTaskList) and this scroll view are kept in step by FillTaskPart. The scroll
	/// view asks for cells by index, and OnUpdateTaskCellData, OnBtnTrack and OnBtnReceiveRewards
	/// all read mTaskList with that same index.
	/// </summary>
	private LoopVerticalScrollRect mTaskListScrollRect;
	private LoopVerticalScrollRect mHalfPriceListScrollRect;
	/// <summary>
	/// Task whose reward claim is in flight. It is held until OnSevenDayTaskRefresh marks it done.
	/// </summary>
	private TaskItem mCompleteTask;
	
	/// <summary>
	/// Stops FillPrizePart from starting a second asynchronous load of the welfare glow effect
	/// while one is pending. Only a load that returns a null object or a null parent clears it
	/// again.
	/// </summary>
	private bool mIsLoadWelfareEffect = false;
	
	private ScrollRect mScroll;
	
	/// <summary>
	/// Starts at 1.0 so the first Update after the countdown begins passes the one-second threshold
	/// at once and fills the time label without waiting.
	/// </summary>
	private float mUpdateSeconds = 1.0f;
	
	private GameObject mRoot;
	
	/// <summary>
	/// Holds a tick difference (100 ns units), not seconds. The TimeSpan(long) constructor in
	/// Update reads it as ticks.
	/// </summary>
	private long mRestEndSeconds = 0;
	
	public UIFourthWeekActivityPage()
	{
	}
	
	/// <summary>
	/// Factory used by the UI manager. It adds the page component to the UI root and sets the page
	/// id, slide-in/slide-out animations, the bundle asset to load, auto-dispose and top-most
	/// flags.
	/// </summary>
	public static UIBasePage Creator() {
		UIFourthWeekActivityPage instance = (UIFourthWeekActivityPage)UIManager.Instance.UIRoot.AddComponent<UIFourthWeekActivityPage>();
		instance.PageID = UIPageIDs.PAGE_ID_FOURTH_WEEK_ACTIVITY;
		instance.PageAnimInType = UIBasePage.ANIM_LEFTIN;
		instance.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
		instance.IsLoadFromResource = false;
		instance.IsAutoDispose = true;
		instance.IsTop = true;
		instance.StrAssetBundle = new string[]{"ui/activity:SevenDayUIPage"};
		return instance;
	}
	
	/// <summary>
	/// Caches the player data references used everywhere else. Sound stays off until FillContent
	/// finishes, so building the page does not trigger sounds.
	/// </summary>
	public override void InitOpenParam()
	{
		base.InitOpenParam ();
		this.CanPlaySound = false;
		
		mLocal = GameMgr.Instance.LocalPlayerInfo;
		mActivityData = mLocal.FourthWeekActivityData;
		mSceneMgr  = mLocal.SceneMgr;
	}
	
	/// <summary>
	/// Removes the same three listeners InitializePage added, so server events do not reach a
	/// disposed page. It then clears the shared object pool and drops every cached reference before
	/// the base dispose.
	/// </summary>
	public override void Dispose ()
	{
		EventMgr.Instance.RemoveEventListener (GameEventIDs.EID_GET_SEVEN_DAYS_REFRESH, OnSevenDayInfoRefresh);
		EventMgr.Instance.RemoveEventListener (GameEventIDs.EID_WEEK_ACTIVITY_STATE_GET, OnGetState);
		EventMgr.Instance.RemoveEventListener (GameEventIDs.EID_TASK_LIST_INFO, OnGetTaskInfo);	
		UIGameObjectPool.Clear ();
		mLblEndTime = null;
		mLocal = null;
		mSceneMgr = null;
		mActivityData = null;
		
		mActivityTog = null;
		mPrizePart = null;
		mTaskPart = null;
		mBuyPart = null;
		
		mInstanceWelfareItem = null;
		mInstanceWelfareContainer = null;
		
		mCurDayInfo = null;
		
		mTaskList = null;
		mTaskListScrollRect = null;
		mHalfPriceListScrollRect = null;
		mCompleteTask = null;
		
		mScroll = null;
		
		mHalfPriceItemList = null;
		
		base.Dispose ();
	}
	
	/// <summary>
	/// Clears the in-flight flags of the task manager and the activity data, so they do not stay
	/// set after the connection drops.
	/// </summary>
	public override void ConnectionLost (int type)
	{
		base.ConnectionLost (type);
		TaskMgr.Instance.IsRequesting = false;
		GameMgr.Instance.LocalPlayerInfo.FourthWeekActivityData.IsRequesting = false;
	}
	
	/// <summary>
	/// Destroys the cells of both loop scroll views before the base close.
	/// </summary>
	public override int Close (JSONObject parameter)
	{
		if (mTaskListScrollRect != null) {
			mTaskListScrollRect.DestroyCells();
		}
		
		if (mHalfPriceListScrollRect != null) {
			mHalfPriceListScrollRect.DestroyCells();
		}
		return base.Close (parameter);
	}
	
	/// <summary>
	/// Order matters here. Listeners are registered and every section, scroll view and tab is
	/// located first, and the quest-status request goes out last. Everything that depends on day
	/// data waits for its InitSevenDayInfo callback.
	/// </summary>
	public override void InitializePage ()
	{
		base.InitializePage ();
		
		EventMgr.Instance.AddEventListener (GameEventIDs.EID_GET_SEVEN_DAYS_REFRESH, OnSevenDayInfoRefresh);
		EventMgr.Instance.AddEventListener (GameEventIDs.EID_WEEK_ACTIVITY_STATE_GET, OnGetState);
		EventMgr.Instance.AddEventListener (GameEventIDs.EID_TASK_LIST_INFO, OnGetTaskInfo);	
		
		mRoot = FindElementGo("SevenDayUIPage");
		
		GameObject frame = FindElementGo(mRoot, "ImgFrame");
		mPrizePart = FindElementGo(frame, "GrpPrize");
		mTaskPart = FindElementGo(frame, "GrpTask");
		mBuyPart = FindElementGo(frame, "GrpBuy");
		
		GameObject maskTak = FindElementGo(mTaskPart, "Mask");
		DisActiveGo(FindElementGo(frame, "Item"));
		if(maskTak != null)
		{
			mTaskListScrollRect = maskTak.GetComponent<LoopVerticalScrollRect>();
			// The loop scroll view calls this with a cell object and its index whenever a task row
			// needs binding.
			mTaskListScrollRect.CellCallback = delegate(GameObject obj, int idx)
			{
				OnUpdateTaskCellData(obj, idx);
			};
		}
		
		mScroll = this.FindElement<ScrollRect>(mRoot, "ImgFrame/Mask");
		
		mInstanceWelfareContainer = FindElementGo(mPrizePart, "GrpReward");
		mInstanceWelfareItem = FindElementGo(frame, "WelfareItem");
		VisibleGO(mInstanceWelfareItem, false);
		
		GameObject maskBuy = FindElementGo(mBuyPart, "Mask");
		DisActiveGo(FindElementGo(frame, "BuyItem"));
		if(maskBuy != null)
		{
			mHalfPriceListScrollRect = maskBuy.GetComponent<LoopVerticalScrollRect>();
			mHalfPriceListScrollRect.CellCallback = delegate(GameObject obj, int idx)
			{
				OnUpdateHalfPriceItemCellData(obj, idx);
			};
		}
		
		mLblEndTime = FindElement<Text>(frame, "Time");
		
		// Tries ten background slots. A slot is skipped unless the atlas path, its element path
		// and its sprite name are all non-empty, and also skipped when the element is not found
		// under the root.
		string loadPath = KeywordsMgr.ActivityBgT("SEVENDAY_ACTIVITY_ATLAS");
		for (int index = 1; index <= 10; index++) {
			string elementKey = KeywordsMgr.ActivityBgT("FOURTH_WEEK_ACTIVITY_BG_PATH_" + index);
			string imageKey = KeywordsMgr.ActivityBgT("FOURTH_WEEK_ACTIVITY_BG_NAME_" + index);
			if (!string.IsNullOrEmpty(loadPath) && !string.IsNullOrEmpty(elementKey) && !string.IsNullOrEmpty(imageKey)) {
				Image activityBg = FindElement<Image>(mRoot, elementKey);
				if (activityBg != null) {
					activityBg.sprite = ResMgr.Instance.LoadSprite(loadPath, imageKey);
				}
			}
		}
		
		GameObject goTog = FindElementGo(frame, "GrpTap");
		// Section tabs Tab0 to Tab2. Each loop index is passed as the listener parameter and is
		// read back as an int in OnActivityToggleChanged: 0 is welfare, 1 is tasks, 2 is
		// purchases.
		mActivityTog = new Toggle[3];
		for(int i = 0; i < 3; i++)
		{
			Toggle tog = FindElement<Toggle>(goTog, "Tab" + i);
			int index = i;
			AddToggleEventListener(tog, OnActivityToggleChanged, index);
			mActivityTog[i] = tog;
		}
		
		Button btnClose = FindElement<Button>(frame, "BtnClose");
		AddButtonEventListener(btnClose, OnClickClose);
		
		// Nothing day-specific is drawn until this request calls back into InitSevenDayInfo.
		mActivityData.RequestQuestStatus(InitSevenDayInfo);
	}
	
	public override void FillContent ()
	{
		base.FillContent ();
		Show();
		
		// The welfare template gets its own canvas with override sorting at the page order + 2
		// (for example 12 for a page at 10), so its items draw above the page. A nested override
		// canvas needs its own GraphicRaycaster to take clicks, which is why FillPrizePart adds
		// one to each item.
		Canvas canvas = mInstanceWelfareItem.GetComponent<Canvas>();
		if(canvas == null)
		{
			canvas = mInstanceWelfareItem.AddComponent<Canvas>();
		}
		
		canvas.overrideSorting = true;
		canvas.sortingOrder = this.SortingOrder + 2;
		
		DisActiveGo(mInstanceWelfareItem);	
		
		GameObject effect = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI01_perfab");
		// The first frame effect is sorted relative to the page order. The third one is hidden
		// here and again on close.
		EffectUtility.Instance.SetEffectSortingOrder(effect, this.SortingOrder, 1);
		
		effect = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI03_perfab");
		DisActiveGo(effect);
		
		this.CanPlaySound =true;
	}
	
	#region 事件回调
	
	/// <summary>
	/// Works out the current day as 7 minus the whole days left. For example, an end 2 days 5 hours
	/// away gives ts.Days 2, so the current day is 5. Seven or more days left gives 0 or less, and
	/// a past end time gives more than 7; both fall back to day 1.
	/// </summary>
	private void InitSevenDayInfo() {
		mEndTime = mActivityData.CalculationEndTime;
		TimeSpan ts = new TimeSpan(mEndTime.Ticks - TimeSync.LocalDateTime.Ticks);
		mCurDay = 7 - ts.Days;
		if (mCurDay <= 0 || mCurDay > 7){
			mCurDay = 1;
		}
		// Server-provided open day. Update later overwrites it from the countdown.
		mOpenDayCount = mActivityData.OpenDay;
		//初始化默认当前界面显示内容
		mCurDayInfo = mActivityData.SevenDayInfos[mCurDay - 1];
		
		// From here on, Update runs the countdown.
		mIsStartCalculationTime = true;
		
		GameObject goTog = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
		// Tabs with an index below mCurDay are days already reached. For mCurDay 3, Tab0 to Tab2
		// are unlocked: their lock is hidden and their Background button disabled. Later tabs show
		// the lock and keep the Background button enabled.
		for (int i = 0; i < 7; i++) {
			Toggle tog = FindElement<Toggle>(goTog, "Tab" + i);
			Button btnTog = FindElement<Button>(tog.gameObject, "Background");
			int index = i;
		
			GameObject goLock = FindElementGo(tog.gameObject, "Lock");
			if (tog != null) {
				AddToggleEventListener (tog, OnDayToggleChanged, index);
				if (mCurDay > i) {
					DisActiveGo(goLock);
					if (btnTog != null) {
						btnTog.enabled = false;
					}
					// On the current day's tab, the task section is chosen if the welfare was
					// already claimed, and the welfare section otherwise. The section toggle is
					// switched before the day toggle, because setting isOn fires the toggle's
					// change handler. The day toggle's handler then refills whichever section is
					// now active, using the newly selected day.
					if (mCurDay == i + 1) {
						if (mCurDayInfo != null && mCurDayInfo.IsGetWelfare) {
							if (mActivityTog [1].isOn == false) {
								mActivityTog [1].isOn = true;
							}
						} else {
							if (mActivityTog [0].isOn == false) {
								mActivityTog [0].isOn = true;
							}
						}
						tog.isOn = true;
					}
				} else {
					ActiveGo(goLock);
					if (btnTog != null) {
						btnTog.enabled = true;
					}
				}
			}
		}
		
		// After a 0.2 s wait, scrolls the day list to the top (normalized position 1 is the top).
		StartCoroutine(ChangeScroll());
		
		FillAllRedPoint();
	}
	
	private IEnumerator ChangeScroll() {
		yield return new WaitForSeconds(0.2f);
		mScroll.verticalNormalizedPosition = 1f;
	}
	
	/// <summary>
	/// Refills the visible section. Welfare is checked first, then tasks, and the purchase section
	/// is filled when neither of those is active.
	/// </summary>
	private void SetActivityTabs()
	{
		if(mPrizePart.activeSelf)
		{
			FillPrizePart();
		}
		else if(mTaskPart.activeSelf)
		{
			FillTaskPart();
		}
		else
		{
			FillBuyPart();
		}
	}
	
	//处理活动分类切换
	private void OnActivityToggleChanged(bool IsOn, object param)
	{
		// Only the tab being switched on is handled; the off event of the previous tab is ignored,
		// so each switch fills once. Indices other than 0 to 2 do nothing.
		int index = (int)param;
		if(IsOn)
		{
			switch(index)
			{
			case 0:
				FillPrizePart();
				break;
			case 1:
				FillTaskPart();
				break;
			case 2:
				FillBuyPart();
				break;
			}
		}
	}
	
	//处理days点击切换
	private void OnDayToggleChanged(bool IsOn, object param)
	{
		// The selection must change before SetActivityTabs runs, since every fill reads
		// mCurDayInfo. The three section red points are re-registered because they are keyed by
		// mCurDay.
		int index = (int)param;
		if(IsOn)
		{
			mCurDay = index + 1;
			mCurDayInfo = mActivityData.SevenDayInfos[index];
			
			SetActivityTabs();
			
			FillTaskRedPoint();
			FillWelfareRedPoint();
			FillHalfPriceRedPoint();
		}
	}
	
	/// <summary>
	/// Shows a message with the one-based day number, index + 1.
	/// </summary>
	private void OnDayBtnClick(object param) {
		int index = (int)param;
		UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_SEVEN_DAY_SEE"), index + 1));
	}
	
	/// <summary>
	/// Parents the loaded glow effect under the first welfare item with zero offset and unit scale,
	/// sorted just above the page. If either object is missing, it clears the loading flag so a
	/// later fill can try again.
	/// </summary>
	private void OnItemEffectLoad(GameObject effect, GameObject parent) {
		if(parent != null && effect != null)
		{
			effect.transform.SetParent(parent.transform);
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localScale = Vector3.one;
			EffectUtility.Instance.SetEffectSortingOrder(effect, this.SortingOrder, 1);
		}
		else
		{
			mIsLoadWelfareEffect = false;
		}
	}
	
	/// <summary>
	/// Binds one recycled task row. Indices outside the current list are ignored, which covers a
	/// stale scroll count after the list changes.
	/// </summary>
	private void OnUpdateTaskCellData(GameObject taskItemGo, int idx)
	{
		if(mTaskList == null)
		{
			return;
		}
		
		if(idx < 0 || idx >= mTaskList.Count)
		{
			return;
		}
		taskItemGo.name = "Item" + idx;
		TaskItem task = mTaskList[idx];
		
		GameObject goBtn = FindElementGo(taskItemGo, "BtnOperating");
		// A day later than the open day is only previewed, so its rows get no tracking button.
		if(mCurDayInfo.Day > mActivityData.OpenDay)
		{
			DisActiveGo(goBtn);
		}
		else
		{
			Button btn = goBtn.GetComponent<Button>();
			
			// Tasks of the listed types get no tracking button. All others show it.
			if (task.Type == 4 || task.Type == 5 || task.Type == 8 || task.Type == 9 || task.Type == 16 || task.Type == 23 || task.Type == 25 || 
				    task.Type == 40
				    ) {
					DisActiveGo(goBtn);
			} else {
					ActiveGo(goBtn);
			}
			
			// The same cell object is bound many times, so old listeners are removed first;
			// otherwise one click would fire several handlers.
			RemoveAllButtonListeners(btn);
			AddButtonEventListener(btn, OnBtnTrack, idx);
		}
		
		Text lblTaskName = FindElement<Text>(taskItemGo, "ImgNameBG/LblName");
		Text lblTaskState = FindElement<Text>(taskItemGo, "LblTaskState");
		lblTaskName.text = task.Name;
		lblTaskState.text = task.GetTaskStatus();
		
		//任务奖励
		VirtualItem[]  rewards = task.Reward;
		// Three reward slots at most. Rewards past the third are not shown, and slots past the
		// reward count are hidden.
		for (int i = 0; i < 3; i++) {
			GameObject goReward = FindElementGo(taskItemGo, "GrpRewards/GridContent/GrpRewardsDetail" + i);
			
			if (i < rewards.Length && goReward != null) {//有数据
				// A local inside the loop, so each icon's click handler shows its own item rather
				// than the last one.
				VirtualItem vi = rewards[i];
				
				Text lblNum = FindElement<Text>(goReward, "Amount");
				FillText (lblNum, rewards [i].Count);
				
				Image imgIcon = FindElement<Image>(goReward, "Image");
				UIUtility.FillIcon (rewards [i], imgIcon);
				
				Image imgFrame = FindElement<Image>(goReward, "ImgFrame");
				UIUtility.FillFrame(rewards [i], imgFrame);
				
				// The icon becomes clickable on first use: it is made a raycast target and given a
				// Button. Later binds reuse that Button after clearing its listeners.
				Button btnReward = imgIcon.GetComponent<Button>();
				if(btnReward == null)
				{
					if(imgIcon != null)
					{
						imgIcon.raycastTarget = true;
						btnReward = imgIcon.gameObject.AddComponent<Button>();
					}
				}
				else
				{
					RemoveAllButtonListeners(btnReward);
				}
				AddButtonEventListener(btnReward, (Button b) =>
				{
					OnCilckShowItemInfo(b, vi.ID);
				});
				
				ActiveGo(goReward);
			} else {
				DisActiveGo(goReward);
			}
		}
		
		// The progress label shows only while the task is unfinished.
		GameObject goState = FindElementGo(taskItemGo, "LblTaskState");
		if(goState != null)
		{
			goState.SetActive(!(task.IsDone));
		}
		
		Button btnGo = FindElement<Button>(taskItemGo, "BtnGo");
		GameObject goFlag = FindElementGo(taskItemGo, "ImgFinishMark");
		
		// The claim button's parameter is the row index, which OnBtnReceiveRewards uses to look up
		// the task.
		RemoveAllButtonListeners(btnGo);
		AddButtonEventListener(btnGo, OnBtnReceiveRewards, idx);
		// For a finished task the tracking button is hidden. The claim button shows only if the
		// reward is still unclaimed and the day is not a future day, and the finished mark shows
		// once the reward is claimed. Unfinished tasks show neither.
		if (task.IsDone) {
			DisActiveGo(goBtn);
			if(btnGo.gameObject != null)
			{
				btnGo.gameObject.SetActive(!task.IsGetReward && !(mCurDayInfo.Day > mActivityData.OpenDay));
			}
			if(goFlag != null)
			{
				goFlag.SetActive(task.IsGetReward);
			}
		} else {
			DisActiveGo(btnGo.gameObject);
			DisActiveGo(goFlag);
		}
	}
	
	/// <summary>
	/// Binds one recycled purchase row, ignoring indices outside the current list, and fills the
	/// item icon, frame, count and both prices.
	/// </summary>
	private void OnUpdateHalfPriceItemCellData(GameObject halfPriceItemGo, int idx)
	{
		if(mHalfPriceItemList == null)
		{
			return;
		}
		
		if(idx < 0 || idx >= mHalfPriceItemList.Count)
		{
			return;
		}
		halfPriceItemGo.name = "BuyItem" + idx;
		SevenDayHalfPriceItem halfPriceItem = mHalfPriceItemList[idx];
		
		GameObject imgItem = FindElementGo(halfPriceItemGo, "ImgItem");
		Image mImageComIcon = FindElement<Image>(halfPriceItemGo, "ImgItem");
		Image mFrameIcon = FindElement<Image>(halfPriceItemGo, "ImgItem/ImgFrame");
		Text mLblNumber = FindElement<Text>(halfPriceItemGo, "ImgItem/LblNumber");
		ItemData vi = halfPriceItem.item;
		Button mItemButton = mImageComIcon.GetComponent<Button>();
		if(mItemButton == null)
		{
			if(mImageComIcon != null)
			{
				mImageComIcon.raycastTarget = true;
				mItemButton = mImageComIcon.gameObject.AddComponent<Button>();
			}
		}
		else
		{
			RemoveAllButtonListeners(mItemButton);
		}
		AddButtonEventListener(mItemButton, (Button b) =>
		                       {
			OnCilckShowItemInfo(b, vi.ID);
		});
		
		UIUtility.FillIcon(vi.ID, mImageComIcon);
		UIUtility.FillFrameByID(vi.ID, mFrameIcon);
		FillText(mLblNumber, vi.Count);
		
		Text lblPriceBefore = FindElement<Text>(halfPriceItemGo, "ImgPriceBeforeBG/PriceAmount");
		Text lblPriceAfter = FindElement<Text>(halfPriceItemGo, "ImgPriceAfterBG/PriceAmount");
		FillText(lblPriceBefore, halfPriceItem.beforePrice);
		FillText(lblPriceAfter, halfPriceItem.afterPrice);
		
		Button btnBuy = FindElement<Button>(halfPriceItemGo, "BtnBuy");
		GameObject goButBuy = FindElementGo(halfPriceItemGo, "BtnBuy");
		Text lblBtn = FindElement<Text>(halfPriceItemGo, "BtnBuy/Text");
		Image imgBtn = FindElement<Image>(halfPriceItemGo, "BtnBuy/Image");
		
		// Buy button states: hidden for a future day; grey with no listener and the "bought" text
		// once purchased; otherwise yellow, wired to OnClickBuy with the row index.
		if (mCurDayInfo.Day > mActivityData.OpenDay)
		{
			DisActiveGo(goButBuy);
		}
		else if(halfPriceItem.isBuy)
		{
			ActiveGo(goButBuy);
			RemoveAllButtonListeners(btnBuy);
			FillText(lblBtn, KeywordsMgr.T("MSG_VIP_HAVE_BUY"));
			FillImage(imgBtn, "res/atlas_newcommon", "btn_grey");
		}
		else
		{
			ActiveGo(goButBuy);
			RemoveAllButtonListeners(btnBuy);
			AddButtonEventListener(btnBuy, OnClickBuy, idx);
			FillText(lblBtn, KeywordsMgr.T("MSG_VIP_CAN_BUY"));
			FillImage(imgBtn, "res/atlas_newcommon", "btn_yellow");
		}
	}
	
	private void FillPrizePart()
	{
		GameObject goDes = FindElementGo(mPrizePart, "LblDes");
		Button btn = FindElement<Button>(mPrizePart, "BtnGet");
		// isGetWeifare stays false unless the welfare was claimed. The claim button is hidden when
		// the welfare is claimed or the day is in the future, and the lock description appears
		// only for the future case.
		bool isGetWeifare = false;
		//获取福利
		if (mCurDayInfo != null && (mCurDayInfo.IsGetWelfare || mCurDayInfo.Day > mActivityData.OpenDay)) {
			if (mCurDayInfo.Day > mActivityData.OpenDay)
			{
					
				Text lblDes = goDes.GetComponent<Text>();
				FillText(lblDes, string.Format(KeywordsMgr.T("MSG_SEVEN_LOCK_DES"), mCurDayInfo.Day));
				ActiveGo(goDes);
			}
			else
			{
				DisActiveGo(goDes);
			}
			isGetWeifare = mCurDayInfo.IsGetWelfare;
			DisActiveGo(btn.gameObject);
		} else {
			DisActiveGo(goDes);
			RemoveAllButtonListeners(btn);
			AddButtonEventListener(btn, OnClickGetPrize);
			ActiveGo(btn.gameObject);
		}
		
		if (mCurDayInfo != null) {
			List<ItemData> welfareItems = mCurDayInfo.WelfareItem;
			if (welfareItems != null) {
				// Counts the existing clones before the loop adds any. Example: a container
				// holding 5 clones with a day of 3 items reuses clones 0 to 2, and the cleanup
				// loop below returns clones 3 and 4 to the pool.
				int defaultChildCount = mInstanceWelfareContainer.transform.childCount;
				for (int i = 0; i < welfareItems.Count; i++) {//填充数据
					GameObject itemGo = FindElementGo(mPrizePart, "GrpReward/" + mInstanceWelfareItem.name + i);
					
					if(itemGo == null)
					{
						itemGo = UIGameObjectPool.FetchGameObject(mInstanceWelfareItem, mInstanceWelfareContainer.transform);
						itemGo.name = mInstanceWelfareItem.name + i;
						GraphicRaycaster graphicRaycaster = itemGo.GetComponent<GraphicRaycaster>();
						if(graphicRaycaster == null)
						{
							graphicRaycaster = itemGo.AddComponent<GraphicRaycaster>();
						}
					}
					// Only the first item carries the glow effect. It is loaded once when missing
					// and the welfare is unclaimed, and it is shown or hidden to match the claim
					// state when it already exists.
					if (i == 0) {//第一个
						GameObject effect = FindElementGo(itemGo,"EFX_SevenDayUI02_perfab");
						if (!isGetWeifare && effect == null && !mIsLoadWelfareEffect) {
							mIsLoadWelfareEffect = true;
							// The item is captured by the callback, so the effect ends up under
							// the first item even though it arrives later.
							ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_SevenDayUI02_perfab", 
							                    (GameObject go) => { OnItemEffectLoad(go, itemGo); });

						} else if(effect != null) {
							if (isGetWeifare) {
								DisActiveGo(effect);
							} else {
								ActiveGo(effect);
							}
						}
					}
					Image imgCom = FindElement<Image>(itemGo, "Image");
					Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");
					Text lblNum = FindElement<Text>(itemGo, "Amount");
					Text lblName = FindElement<Text>(itemGo, "Name");
					// The "Get" overlay marks every item as claimed once the welfare is taken.
					GameObject goMask = FindElementGo(itemGo, "Get");
					if (isGetWeifare) {
						ActiveGo(goMask);
					} else {
						DisActiveGo(goMask);
					}
					ItemData vi = mCurDayInfo.WelfareItem[i];
					// Converts the welfare entry into a VirtualItem so the icon, frame, quality
					// and name helpers can be used.
					VirtualItem item = VirtualItem.Creator(vi.ID, vi.Type, vi.Count);
					Button btnComItem = imgCom.GetComponent<Button>();
					if(btnComItem == null)
					{
						if(imgCom != null)
						{
							imgCom.raycastTarget = true;
							btnComItem = imgCom.gameObject.AddComponent<Button>();
						}
					}
					else
					{
						RemoveAllButtonListeners(btnComItem);
					}
					AddButtonEventListener(btnComItem, (Button b) =>
					{
						OnCilckShowItemInfo(b, item.ID);
					});
					UIUtility.FillIcon(item, imgCom);
					UIUtility.FillFrame(item, imgFrame);
					FillText(lblNum, item.Count);
					// Quality selects the name colour with a one-based lookup: quality 1 uses
					// rank[0]. The quality must be at least 1 and within the rank table.
					FillText(lblName, string.Format("<color={0}>{1}</color>", ColorInfo.rank[item.Quality - 1], item.Name));
				}
				for (int j = welfareItems.Count; j < defaultChildCount; j++) {
					GameObject itemGo = FindElementGo(mPrizePart, "GrpReward/" + mInstanceWelfareItem.name + j);
					
					if(itemGo != null)
					{
						UIGameObjectPool.GarbageGameObject(mInstanceWelfareItem, itemGo);
					}
				}
			}
		}
		
		// Section visibility is switched only after filling, so the welfare section appears
		// already populated.
		DisActiveGo(mTaskPart);
		DisActiveGo(mBuyPart);
		ActiveGo(mPrizePart);
	}

	private void FillTaskPart()
	{
		// With no selected day, the previous list and cells stay as they were and only visibility
		// changes.
		if (mCurDayInfo != null) {
			mTaskList = mCurDayInfo.TodayTarget;
			// Cells are cleared before the new count is set, so the scroll view rebuilds every row
			// from the new list. A null list gives zero rows.
			mTaskListScrollRect.ClearCells();
			mTaskListScrollRect.totalCount = mTaskList == null ? 0 : mTaskList.Count;
		}
		
		DisActiveGo(mPrizePart);
		DisActiveGo(mBuyPart);
		ActiveGo(mTaskPart);
	}
	
	private void FillBuyPart()
	{
		// Mirrors FillTaskPart for the purchase list.
		if (mCurDayInfo != null) {
			
			mHalfPriceItemList = mCurDayInfo.HalfPriceItems;
			mHalfPriceListScrollRect.ClearCells();
			mHalfPriceListScrollRect.totalCount = mHalfPriceItemList == null ? 0 : mHalfPriceItemList.Count;
		}
		
		DisActiveGo(mTaskPart);
		DisActiveGo(mPrizePart);
		ActiveGo(mBuyPart);
	}
	
	private void FillDayTabLock()
	{
		// Unlocks the tab of the newest open day, Tab(mOpenDayCount - 1); for example, an open
		// count of 4 unlocks Tab3. The lock is hidden, the toggle enabled, the Background button
		// disabled and the day listener added.
		GameObject goTog = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
		Log.e("*****" + mOpenDayCount);
		Toggle tog = FindElement<Toggle>(goTog, "Tab" + (mOpenDayCount - 1));
		Button btnTog = FindElement<Button>(tog.gameObject, "Background");
		
		int index = mOpenDayCount - 1;
		
		GameObject goLock = FindElementGo(tog.gameObject, "Lock");
		if (tog != null) {
			DisActiveGo(goLock);
			tog.enabled = true;
			btnTog.enabled = false;
			AddToggleEventListener (tog, OnDayToggleChanged, index);
		}
	}
	
	private void FillAllRedPoint() {
		GameObject goTog = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
		// Day red points cover open days only: tabs 0 to mOpenDayCount - 1, keyed by days 1 to
		// mOpenDayCount. The three section tabs follow, keyed by the selected day.
		for (int i = 0; i < mOpenDayCount; i++) {
			GameObject go = FindElementGo(goTog, "Tab" + i);
			int index = i + 1;
			FillDayRedPoint(go, index);
		}
		
		FillTaskRedPoint();
		FillWelfareRedPoint();
		FillHalfPriceRedPoint();
	}
	
	private void FillDayRedPoint(GameObject parent, int day) {
		// The red point is registered against the tab's Background rect.
		RectTransform rect = FindElementGo(parent, "Background").GetComponent<RectTransform>();
		
		RedPointMgr.Instance.AddRedPoint(parent, rect, 
		                                 ERedPointIDs.ERD_FOURTH_WEEK_DAY, day);
	}
	
	private void FillTaskRedPoint() {
		// The task tab's upper and lower labels come from a per-day key; day 3 reads the key
		// ending in 3.
		GameObject goTog = FindElementGo(mRoot, "ImgFrame/GrpTap");
		GameObject goTab = FindElementGo(goTog, "Tab1");
		Text lblUp = FindElement<Text>(goTab, "LblUp");
		Text lblDown = FindElement<Text>(goTab, "LblDown");
		FillText(lblUp, KeywordsMgr.T("MSG_FOURTH_WEEK_TASK_TAB_" + mCurDay));
		FillText(lblDown, KeywordsMgr.T("MSG_FOURTH_WEEK_TASK_TAB_" + mCurDay));
		
		RectTransform rect = FindElementGo(goTab, "Background").GetComponent<RectTransform>();
		// Registered on the task tab for the selected day and sized to the tab's Background rect.
		RedPointMgr.Instance.AddRedPoint(goTab, ERedPointIDs.ERD_FOURTH_WEEK_TASK, mCurDay, rect.rect.width, rect.rect.height);
	}
	
	private void FillWelfareRedPoint() {
		GameObject goTog = FindElementGo(mRoot, "ImgFrame/GrpTap");
		GameObject goTab = FindElementGo(goTog, "Tab0");
		// Red point for the welfare tab, keyed by the selected day. Its labels use a fixed key.
		RectTransform rect = FindElementGo(goTab, "Background").GetComponent<RectTransform>();
		RedPointMgr.Instance.AddRedPoint(goTab, ERedPointIDs.ERD_FOURTH_WEEK_WELFARE, mCurDay, rect.rect.width, rect.rect.height);
		
		Text lblUp = FindElement<Text>(goTab, "LblUp");
		Text lblDown = FindElement<Text>(goTab, "LblDown");
		FillText(lblUp, KeywordsMgr.T("MSG_SEVEN_WELFARE"));
		FillText(lblDown, KeywordsMgr.T("MSG_SEVEN_WELFARE"));
	}
	
	private void FillHalfPriceRedPoint() {
		GameObject goTog = FindElementGo(mRoot, "ImgFrame/GrpTap");
		GameObject goTab = FindElementGo(goTog, "Tab2");
		// Red point for the purchase tab, keyed by the selected day. Its labels use a fixed key.
		RectTransform rect = FindElementGo(goTab, "Background").GetComponent<RectTransform>();
		RedPointMgr.Instance.AddRedPoint(goTab, ERedPointIDs.ERD_FOURTH_WEEK_HALF_PRICE, mCurDay, rect.rect.width, rect.rect.height);
		
		Text lblUp = FindElement<Text>(goTab, "LblUp");
		Text lblDown = FindElement<Text>(goTab, "LblDown");
		FillText(lblUp, KeywordsMgr.T("MSG_SEVEN_DISCOUNT"));
		FillText(lblDown, KeywordsMgr.T("MSG_SEVEN_DISCOUNT"));
	}
	
	#region 活动任务
	
	//刷新所有任务状态
	private void SetTaskState()
	{
		// For all seven days, each task entry is replaced in place by the task manager's current
		// copy of the same ID, and then the list is sorted by status. Because the entries change
		// in place, a day list already bound to the scroll view sees the new states.
		for(int i = 0; i < 7; i++)
		{
			SevenDaysItem info = mActivityData.SevenDayInfos[i];
			if(info != null)
			{
				List<TaskItem> taskList = info.TodayTarget;
				for (int j = 0; taskList != null && j < taskList.Count; j++) {
					TaskItem task = TaskMgr.Instance.GetTask(taskList[j].ID, 3);
					taskList[j] = task;
				}
				TaskMgr.Instance.TaskSort(ref taskList, (int)TaskMgr.ETaskSort.STATUS);
			}
		}
	}
	
	#endregion
	
	private IEnumerator GetEliteSceneList (int sceneID, int sceneType)
	{
		// Requests the elite scene list only if it is not cached, then yields one frame at a time
		// until it arrives.
		if (!mSceneMgr.IsGotSceneList (SceneData.SCENE_TYPE_ELITE)) {
			mSceneMgr.RequestSceneList (SceneData.SCENE_TYPE_ELITE);
		}
		while (!mSceneMgr.IsGotSceneList (SceneData.SCENE_TYPE_ELITE)) {
			yield return 1;
		}
		
		// The count of the given scene type is checked against the target ID minus 20000. For
		// example, target 20012 needs at least 12 scenes; a count of 0 shows the "not open"
		// message instead.
		int scenecount = mSceneMgr.GetSceneCount (sceneType);
		
		if (scenecount != 0) {
			if (scenecount >= (sceneID - 20000)) {
				UIGameObjectPool.Clear();
				Close (null);
				
				// When the player's last elite scene is known and lower than the target, the
				// dungeon page opens at that last scene instead.
				int localsceloarelitescenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
				if (sceneID > localsceloarelitescenelastid && localsceloarelitescenelastid > 0) {
					sceneID = localsceloarelitescenelastid;
				} 
				
				JSONObject param = new JSONObject ();
				param.AddField ("sceneId", sceneID);
				param.AddField ("sceneType", sceneType);
				
				UIManager.Instance.OpenPage (UIPageIDs.PAGE_ID_DUNGEON_SCENE, param);
			}
			else{
				UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_DUNGEONCHOOSE_LOCKED"));
			}
		}
		else{
			UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_TASK_NOT_OPEN_ELITE"));
		}
		
		yield return 1;
	}

	private IEnumerator OpenChallengePage()
	{
		// Makes sure the challenge scene list is loaded before opening the challenge page.
		int mSceneType = SceneData.SCENE_TYPE_CHALLENGE;
		if(!mSceneMgr.IsGotSceneList(mSceneType)) {
			mSceneMgr.RequestSceneList(mSceneType);
		}
		while(!mSceneMgr.IsGotSceneList(mSceneType)) {
			yield return 1;
		}
		// If that scene is missing, the cached flags are reset and the scene is asked to open. The
		// coroutine waits for that request to finish, then reloads the list and waits again before
		// opening the page.
		SceneItem mCurScene = mSceneMgr.GetSceneItem(mSceneType, 50001);
		if(mCurScene == null)
		{
			mSceneMgr.ResetDictGotSceneFlags(mSceneType);
			mSceneMgr.RequestOpenNewScene(mSceneType, 50001);
			while(mSceneMgr.IsRequesting) {
				yield return 1;
			}
			mSceneMgr.RequestSceneList(mSceneType);
			while(!mSceneMgr.IsGotSceneList(mSceneType)) {
				yield return 1;
			}
		}
		UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHALLENGE, null);
	}
	
	//处理任务跳转按钮
	private void OnBtnTrack(object param)
	{
		// Falls back to the selected day's list when no task list has been bound yet. A null list
		// or a null task does nothing.
		int index = (int)param;
		
		if(mTaskList == null && mCurDayInfo != null)
		{
			mTaskList = mCurDayInfo.TodayTarget;
		}
		
		if(mTaskList == null)
		{
			return;
		}
		
		TaskItem task = mTaskList[index];
		if (task == null) {
			return;
		}
		
		// Task types not in this list close the page before dispatching. Listed types close it
		// only inside their own branch when navigation actually goes ahead, so a lock message
		// leaves the page open.
		if(task.Type != 7 && 
			task.Type != 10 && 
			task.Type != 11 && 
			task.Type != 17 && 
			task.Type != 18 && 
			task.Type != 19 && 
			task.Type != 22 && 
			task.Type != 39 && 
			task.Type != 49 &&
			task.Type != 48 &&
			task.Type != 3 &&
			task.Type != 7 &&
			task.Type != 38 &&
			task.Type != 32 &&
			task.Type != 33 &&
			task.Type != 34
			)
		{
			UIGameObjectPool.Clear();
			Close(null);
		}
		
		//任务链跳转
		if (task.Type == 1 || task.Type == 14)
		{
			// Each branch maps task types to a destination page, usually after a function-unlock
			// check that shows the unlock description on failure.
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DRAW_CARD, null);
		}
		else if (task.Type == 2 || task.Type == 6 || task.Type == 13
				|| task.Type == 21 || task.Type == 23 || task.Type == 27)
		{
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, null);
		}
		else if(task.Type == 3 || task.Type == 7)
		{
			// The scene info string's first digit is the scene type, and the whole string is the
			// target scene ID. Example: "10015" gives type 1, target 10015 and chapter 15 (10015 -
			// 10000). Despite its name, mSceneType holds the count of scenes of that type.
			string scenesid = TaskMgr.Instance.GetSceneInfo(task.ID);
			int currtype = int.Parse(scenesid.Substring(0, 1));
			int mSceneType = mSceneMgr.GetSceneCount(currtype);
			int mSceneChangTargetID = int.Parse(scenesid);
			int localscenelastid = 0;
			int localscenelastchapterid = 0;
			
			if (currtype == 1) {
				localscenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
				localscenelastchapterid = mSceneChangTargetID - 10000;
			}
			else if (currtype == 2) {
				localscenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
				localscenelastchapterid = mSceneChangTargetID - 20000;
			}
			
			// The scene count must reach the chapter; otherwise a locked message appears. Next, a
			// known last scene below the target shows the unlock description. Otherwise type 1
			// opens the dungeon directly and type 2 goes through GetEliteSceneList.
			if(mSceneType >= localscenelastchapterid) {
				if(localscenelastid < mSceneChangTargetID && localscenelastid > 0) {
					UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(mSceneChangTargetID);
					if(unLockItem != null) {
						UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
					} else {
						UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
					}
				} else if (currtype == 1) {
					UIGameObjectPool.Clear();
					Close (null);
					JSONObject pageParam = new JSONObject ();
					pageParam.AddField("sceneId", mSceneChangTargetID);
					pageParam.AddField("sceneType", currtype);
					UIManager.Instance.OpenPage (UIPageIDs.PAGE_ID_DUNGEON_SCENE, pageParam);
				} else if (currtype == 2) {
					
					StartCoroutine(GetEliteSceneList(mSceneChangTargetID, currtype));
				}
			} else {
				UIManager.Instance.MessagePopUp (KeywordsMgr.T ("MSG_DUNGEONCHOOSE_LOCKED"));
			}
		}
		else if(task.Type == 10)
		{
			// Same parsing as above, but the lock check against the last scene ID comes first.
			// Only common scenes check the scene count here; any other type is handed to
			// GetEliteSceneList.
			string mSceneID = TaskMgr.Instance.GetSceneInfo(task.ID);
			int mSceneChangTargetID = int.Parse(mSceneID);
			int mSceneType = int.Parse(mSceneID.Substring(0, 1));
			int localscenelastid = 0;
			
			if (mSceneType == SceneData.SCENE_TYPE_COMMON)
			{
				localscenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
			}
			else if (mSceneType == SceneData.SCENE_TYPE_ELITE)
			{
				localscenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
			}
			
			if (localscenelastid < mSceneChangTargetID && localscenelastid > 0) {
				UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(mSceneChangTargetID);
				if(unLockItem != null) {
					UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
				} else {
					UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
				}
			} else if (mSceneType == SceneData.SCENE_TYPE_COMMON) {
				int mSceneCount = mSceneMgr.GetSceneCount(mSceneType);
				
				if(mSceneCount >= mSceneChangTargetID - 10000)
				{
					UIGameObjectPool.Clear();
					Close (null);
					JSONObject pageParam = new JSONObject ();
					pageParam.AddField("sceneId", mSceneChangTargetID);
					pageParam.AddField("sceneType", mSceneType);
					UIManager.Instance.OpenPage (UIPageIDs.PAGE_ID_DUNGEON_SCENE, pageParam);
				}
				else
				{
					UIManager.Instance.MessagePopUp (KeywordsMgr.T ("MSG_DUNGEONCHOOSE_LOCKED"));
				}
			} else {
				
				StartCoroutine(GetEliteSceneList(mSceneChangTargetID, mSceneType));
			}
		}
		else if (task.Type == 11 || task.Type == 39)
		{
			// The scene info is read as a number. Value 11 goes to the experience resource dungeon
			// and 3 to the coin resource dungeon, each behind a function check; other values
			// except 1 do nothing.
			string taskSceneName = TaskMgr.Instance.GetSceneInfo(task.ID);
			if (int.Parse(taskSceneName) != 1)
			{
				if (int.Parse(taskSceneName) == 11) {
					if(UIManager.Instance.CheckFunction(FunctionID.ExpResourceDungeon))
						StartCoroutine(GetDailyPlaying(FunctionID.ExpResourceDungeon));
					else
						UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.ExpResourceDungeon));
				}
				else
				{
					if(int.Parse(taskSceneName) == 3)
					{
						if(UIManager.Instance.CheckFunction(FunctionID.CoinResourceDungeon))
							StartCoroutine(GetDailyPlaying(FunctionID.CoinResourceDungeon));
						else
							UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.CoinResourceDungeon));
					}
				}
			}
			else
			{
				UIGameObjectPool.Clear();
				Close (null);
				
				int mSceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(int.Parse(taskSceneName));
				
				// Only value 1 reaches here, so the last common scene ID is read. The page opens
				// with that last ID as sceneId and type 1.
				int taskScene = 10000 + mSceneCount;
				int locaSceneLastID = 0;
				
				if (int.Parse(taskSceneName) == 1) 
				{
					locaSceneLastID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
				}
				else if (int.Parse(taskSceneName) == 2) 
				{
					locaSceneLastID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
				}
				
				if (taskScene > locaSceneLastID && locaSceneLastID > 0) {
					taskScene = locaSceneLastID;
				} 
				JSONObject pageParam = new JSONObject ();
				pageParam.AddField("sceneId", locaSceneLastID);
				pageParam.AddField("sceneType", int.Parse(taskSceneName));
				UIManager.Instance.OpenPage (UIPageIDs.PAGE_ID_DUNGEON_SCENE, pageParam);
			}
		}
		else if (task.Type == 12 || task.Type == 30)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.Arena))
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ARENA_MAIN, null);
			else
				UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
		}
		else if (task.Type == 64)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.CrossServiceArena))
			{
				JSONObject data = new JSONObject();
            	// The globalArena field makes the arena page open in its cross-server mode for
            	// this task type.
            	data.AddField("globalArena", 1);
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ARENA_MAIN, data);
			}
			else
			{
				UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.CrossServiceArena));
			}
				
		}
		else if (task.Type == 15)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.Shop))
			{
				JSONObject pageParam = new JSONObject();
				pageParam.AddField("shopType",(int)EShopType.NORMAL);
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, pageParam);
			}
			else
				UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Shop));
		}
		else if (task.Type == 17)
		{
			UITipsMgr.Instance.ShowBuyGoldDlg(false);
		}
		else if (task.Type == 18)
		{
			string mSceneID = TaskMgr.Instance.GetSceneInfo(task.ID);
			// Here the target is the first five characters of the scene info and the type is its
			// first character.
			int mSceneChangTargetID = int.Parse(mSceneID.Substring(0, 5));
			int mSceneType = int.Parse(mSceneID.Substring(0, 1));
			int localscenelastid = 0;
			
			if (int.Parse(mSceneID) == 1)
			{
				localscenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
			}
			else if (int.Parse(mSceneID) == 2)
			{
				localscenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
			}
			
			if (localscenelastid < mSceneChangTargetID && localscenelastid > 0) {
				UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(mSceneChangTargetID);
				if(unLockItem != null) {
					UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
				} else {
					UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
				}
			} else if (mSceneType == SceneData.SCENE_TYPE_COMMON) {
				int mSceneCount = mSceneMgr.GetSceneCount(mSceneType);
				
				if(mSceneCount >= mSceneChangTargetID - 10000)
				{
					UIGameObjectPool.Clear();
					Close (null);
					JSONObject pageParam = new JSONObject ();
					pageParam.AddField("sceneId", mSceneChangTargetID);
					pageParam.AddField("sceneType", mSceneType);
					
					UIManager.Instance.OpenPage (UIPageIDs.PAGE_ID_DUNGEON_SCENE, pageParam);
				}
				else
				{
					UIManager.Instance.MessagePopUp (KeywordsMgr.T ("MSG_DUNGEONCHOOSE_LOCKED"));
				}
			}
			else
			{
				StartCoroutine(GetEliteSceneList(mSceneChangTargetID, mSceneType));
			}
		}
		else if (task.Type == 19)
		{
			string mSceneID = TaskMgr.Instance.GetSceneInfo(task.ID);
			// The scene info is just a type digit, and appending "0001" builds that type's first
			// scene: "1" gives 10001 and "2" gives 20001. It is lowered to the last scene reached
			// when that is known and smaller.
			int mSceneID1 = int.Parse(mSceneID + "0001");
			int mSceneType = int.Parse(mSceneID);
			int localscenelastid = 0;
			
			if (int.Parse(mSceneID) == 1)
			{
				localscenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
			}
			else if (int.Parse(mSceneID) == 2)
			{
				localscenelastid = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
			}
			
			if (mSceneID1 > localscenelastid && localscenelastid > 0) {
				mSceneID1 = localscenelastid;
			}
			
			if (mSceneType == SceneData.SCENE_TYPE_COMMON)
			{
				UIGameObjectPool.Clear();
				Close (null);
				JSONObject pageParam = new JSONObject ();
				pageParam.AddField("sceneId", mSceneID1);
				pageParam.AddField("sceneType", mSceneType);
				UIManager.Instance.OpenPage (UIPageIDs.PAGE_ID_DUNGEON_SCENE, pageParam);
			}
			else
			{
				StartCoroutine(GetEliteSceneList(mSceneID1, mSceneType));
			}
		}
		else if (task.Type == 20 || 
		         task.Type == 24 || 
		         task.Type == 26 || 
		         task.Type == 28 || 
		         task.Type == 29)
		{
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
		}
		else if (task.Type == 22)
		{
			// Builds the first scene of the type like the previous branch, but without lowering it
			// to the last scene reached.
			string mSceneID = TaskMgr.Instance.GetSceneInfo(task.ID);
			int mSceneID1 = int.Parse(mSceneID + "0001");
			int mSceneType = int.Parse(mSceneID);
			
			if (mSceneType == SceneData.SCENE_TYPE_COMMON)
			{
				UIGameObjectPool.Clear();
				Close (null);
				JSONObject pageParam = new JSONObject ();
				pageParam.AddField("sceneId", mSceneID1);
				pageParam.AddField("sceneType", mSceneType);
				UIManager.Instance.OpenPage (UIPageIDs.PAGE_ID_DUNGEON_SCENE, pageParam);
			}
			else
			{
				StartCoroutine(GetEliteSceneList(mSceneID1, mSceneType));
			}
		}
		else if (task.Type == 32)
		{
			if (!UIManager.Instance.CheckFunction(FunctionID.Guild))
			{
				UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Guild));
			}
			else if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
			{
				// A guild ID of 0 shows the guild-locked message instead of opening the building
				// page.
				UIManager.Instance.MessagePopUp (KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK"));
			}
			else
			{
				UIGameObjectPool.Clear();
				Close (null);
				UIManager.Instance.OpenPage (UIPageIDs.PAGE_ID_GUILD_BUILDING, null);
			}
		}
		else if (task.Type == 33 || task.Type == 34)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.Gem))
			{
				UIGameObjectPool.Clear();
				Close(null);
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEMLIST,null);
			}
			else
			{
				UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_SEVEN_TASK_GEM_NOT_OPEN"));
			}
		}
		else if (task.Type == 49 || task.Type == 48)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TheWorldOfAdventure))
			{
				UIGameObjectPool.Clear();
				Close(null);
				JSONObject pageParam = new JSONObject();
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, pageParam);
			}
			else
			{
				UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_DUNGEONCHOOSE_LOCKED"));
			}
		}
		else if (task.Type == 38)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.ShipPlay))
			{
				UIGameObjectPool.Clear();
				Close(null);
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, null);
			}
			else
			{
				UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_SEVEN_TASK_TRADE_NOT_OPEN"));
			}
		}
		else if (task.Type == 41)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TreasurePlay))
			{
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, null);
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasurePlay));
		}
		else if (task.Type == 42)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.WorldExplore))
			{
				StartCoroutine(GetDailyPlaying(FunctionID.WorldExplore));
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.WorldExplore));
		}
		else if (task.Type == 46)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.SeaBattleActivity))
			{
				StartCoroutine(GetDailyPlaying(FunctionID.SeaBattleActivity));
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.SeaBattleActivity));
		}
		else if (task.Type == 47)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
			{
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, null);
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame));
		}
		else if (task.Type == 50)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TreasurePlay))
			{
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, null);
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasurePlay));
		}
		else if (task.Type == 51)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TreasurePlay))
			{
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, null);
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasurePlay));
		}
		else if (task.Type == 52)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.Arena))
			{
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ARENA_MAIN, null);
			}
			else
				UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
		}
		else if (task.Type == 53)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.SeaBattleActivity))
			{
				StartCoroutine(GetDailyPlaying(FunctionID.SeaBattleActivity));
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.SeaBattleActivity));
		}
		else if (task.Type == 54)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TheWorldOfAdventure))
			{
				UIGameObjectPool.Clear();
				Close(null);
				JSONObject pageParam = new JSONObject();
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, pageParam);
			}
			else
			{
				UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_DUNGEONCHOOSE_LOCKED"));
			}
		}
		else if (task.Type == 55)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TheWorldOfAdventure))
			{
				UIGameObjectPool.Clear();
				Close(null);
				JSONObject pageParam = new JSONObject();
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, pageParam);
			}
			else
			{
				UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_DUNGEONCHOOSE_LOCKED"));
			}
		}
		else if (task.Type == 56)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
			{
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, null);
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame));
		}
		else if (task.Type == 57)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
			{
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, null);
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame));
		}
		else if (task.Type == 58)
		{
			if(UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
			{
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, null);
			}
			else
				UIManager.Instance.MessagePopUp (GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame));
		}
		else
		{
			UIGameObjectPool.Clear();
			Close(null);
		}
	}
	
	private IEnumerator GetDailyPlaying(int functionID)
	{
		// Each branch requests its data only when it is missing (world explore always requests),
		// waits frame by frame until the data arrives, and then opens the matching page. The
		// resource dungeons pass their scene type as the page parameter.
		if (functionID == FunctionID.WorldExplore)
		{
			WorldExploreData.Instance.RequestWorldExploreCount(false);
			
			while (WorldExploreData.Instance.GetExploreCount == false)
			{
				yield return 1;
			}
			
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE, null);
		}
		else if (functionID == FunctionID.SeaBattleActivity)
		{
			if (SeaBattleManager.Instance.HasGetDataFromServer == false)
			{
				SeaBattleManager.Instance.RequestRefresh(-1, null);
			}
			
			while (SeaBattleManager.Instance.HasGetDataFromServer == false)
			{
				yield return 1;
			}
			
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY, null);
		}
		else if (functionID == FunctionID.CoinResourceDungeon)       //打宝石
		{
			GoldResourceSceneData goldResourceData = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldResourceScene;
			
			if (goldResourceData.IsGetRestCount == false)
			{
				goldResourceData.RequestGetGoldResourceRestCount();
			}
			
			while(goldResourceData.IsGetRestCount == false)
			{
				yield return 1;
			}
			
			JSONObject param = new JSONObject();
			param.AddField("sceneType", SceneData.SCENE_TYPE_RESOURCE_GOLD);
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, param);
		}
		else if (functionID == FunctionID.ExpResourceDungeon)       //打经验
		{
			ExpResourceSceneData expResourceData = GameMgr.Instance.LocalPlayerInfo.SceneMgr.ExpResourceScene;
			
			if (expResourceData.IsGetRestCount == false)
			{
				expResourceData.RequestGetExpResourceRestCount();
			}
			
			while(expResourceData.IsGetRestCount == false)
			{
				yield return 1;
			}
			JSONObject param = new JSONObject();
			param.AddField("sceneType", SceneData.SCENE_TYPE_RESOURCE_EXP);
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, param);
		}
	}
	
	//处理任务完成
	private void OnBtnReceiveRewards(object param)
	{
		// Falls back to the selected day's list if none is bound yet. Only a finished task is
		// claimed.
		int index = (int)param;
		
		if(mTaskList == null && mCurDayInfo != null)
		{
			mTaskList = mCurDayInfo.TodayTarget;
		}
		
		if(mTaskList == null)
		{
			return;
		}
		
		mCompleteTask = mTaskList[index];
		// A return state of 0 means the request was sent, so a loading popup is shown. Its id is
		// cleaned up in OnSevenDayTaskRefresh.
		if (mCompleteTask != null && mCompleteTask.IsDone) {
			int state = mActivityData.RequestTaskReward (mCompleteTask, OnSevenDayTaskRefresh);
			if (state == 0) {
				mAnimActionId = UIManager.Instance.PopupAnimLoading ();
			}
		}
	}
	
	//领取福利
	private void OnClickGetPrize()
	{
		// The loading popup is shown only when no request is already in flight, but the claim for
		// the selected day is sent either way. OnSevenDayInfoRefresh clears the popup.
		if(!mActivityData.IsRequesting)
		{
			mAnimActionId = UIManager.Instance.PopupAnimLoading ();
		}
		mActivityData.RequestGetSevenDaysWelfare (mCurDay);
	}
	
	//dayitem购买
	private void OnClickBuy(object param)
	{
		// Checks credit against the discounted price before sending the request. For example, 80
		// credit for a price of 100 shows the "not enough" message and sends nothing.
		int index = (int)param;
		if(mCurDayInfo != null && mLocal.Credit < mHalfPriceItemList[index].afterPrice) {
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
			return;
		}
		// A return state of 0 means the purchase request went out. The event handler
		// OnSevenDayInfoRefresh clears the loading popup it shows.
		int state = mActivityData.RequestBuySevenDaysGift(mCurDay, index);
		if (state == 0) {
			mAnimActionId = UIManager.Instance.PopupAnimLoading ();
		}
	}
	
	/// <summary>
	/// Hides both frame effects and clears the pool before closing.
	/// </summary>
	private void OnClickClose()
	{
		GameObject go = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI01_perfab");
		DisActiveGo(go);
		go = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI03_perfab");
		DisActiveGo(go);
		UIGameObjectPool.Clear();
		Close (null);
	}
	
	private	void OnSevenDayInfoRefresh(CoreEvent evt) {
		UIManager.Instance.CleanAnimLoading (mAnimActionId);
		// A data value of 0 means success; any other value is passed to the server error handler.
		// Both welfare claims and purchases report here, and the visible section decides which one
		// is redrawn.
		if ((int)evt.Data == 0) {
			//刷新当前界面
			if (mPrizePart.activeSelf) {
				// Welfare claimed: the claim button is hidden, and on every clone the stamp
				// animation is restarted, the "Get" overlay shown and the first item's glow effect
				// hidden.
				Button btnGet = this.FindElement<Button>(mPrizePart, "BtnGet");
				DisActiveGo(btnGet.gameObject);
				int defaultChildCount = mInstanceWelfareContainer.transform.childCount;
				for (int i = 0; i < defaultChildCount; i++) {//填充数据
					GameObject itemGo = FindElementGo(mPrizePart, "GrpReward/" + mInstanceWelfareItem.name + i);
					if(itemGo != null)
					{
						GameObject goMask = FindElementGo(itemGo, "Get");
						Animator animator = this.FindElement<Animator>(goMask, "Image");
						// Disabling and re-enabling the Animator resets it, so the stamp animation
						// plays from the start each time.
						if(animator.enabled == true)
						{
							animator.enabled = false;
						}
						animator.enabled = true;
						ActiveGo(goMask);
						if(i == 0)
						{
							GameObject effect = FindElementGo(itemGo, "EFX_SevenDayUI02_perfab");
							if (effect != null) {
								DisActiveGo (effect);
							}
						}
					}
				}
				
				FillWelfareRedPoint();
			} else {
				FillBuyPart();
				
				FillHalfPriceRedPoint();
			}
			
			// Only the selected day's tab red point is refreshed.
			GameObject goTog = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay/Tab" + (mCurDay - 1));
			FillDayRedPoint(goTog, mCurDay);
		} else {
			UIManager.Instance.DealServerErrorMessage((int)evt.Data);
		}
	}
	
	private void OnSevenDayTaskRefresh() {
		UIManager.Instance.CleanAnimLoading (mAnimActionId);
		// After a successful claim the task is marked done, the list is re-sorted by status, and
		// the task list is rebuilt so rows show their new order and state.
		mCompleteTask.IsDone = true;
		TaskMgr.Instance.TaskSort(ref mTaskList, (int)TaskMgr.ETaskSort.STATUS);
		FillTaskPart();
		
		FillTaskRedPoint();
		GameObject goTog = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay/Tab" + (mCurDay - 1));
		FillDayRedPoint(goTog, mCurDay);
	}
	
	private void OnGetTaskInfo(CoreEvent evt)
	{
		UIManager.Instance.CleanAnimLoading (mAnimActionId);
		if ((int)evt.Data == 0) {
			// On success, every day's task list is re-synced from the task manager. The task
			// section is redrawn only if visible, and all red points are refreshed.
			SetTaskState ();
			if (mTaskPart.activeSelf == true) {
				FillTaskPart ();
			}
			
			FillAllRedPoint();
		} else {
			UIManager.Instance.DealServerErrorMessage((int)evt.Data);
		}
	}
	
	private void OnGetState(CoreEvent evt) {
		// Only failures are handled here: the day view is rebuilt from the current data before the
		// error message is shown.
		if((int)evt.Data != 0)
		{
			InitSevenDayInfo();
			UIManager.Instance.DealServerErrorMessage((int)evt.Data);
		}
	}
	
	#endregion
	
	#region 刷新
	
	private void Update()
	{
		// Time is accumulated every frame, and the countdown work runs once at least one second
		// has built up.
		if (mIsStartCalculationTime)
		{
			mUpdateSeconds += Time.deltaTime;
			if (mUpdateSeconds >= 1.0f)
			{
				// Remaining ticks until the end. A positive value is shown as days, hours, minutes
				// and seconds.
				mRestEndSeconds= mEndTime.Ticks - TimeSync.LocalDateTime.Ticks;
				
				if (mRestEndSeconds > 0)
				{
					TimeSpan  restTimeSpan = new TimeSpan (mRestEndSeconds);
					
					string restTimeShow = string.Format (KeywordsMgr.T("MSG_SEVEN_DAY_DATA"), new System.Object[]{
						restTimeSpan.Days, restTimeSpan.Hours, restTimeSpan.Minutes, restTimeSpan.Seconds});
					
					FillText (mLblEndTime, restTimeShow);
					
					// Open days are 7 minus the whole days left. For example, 3 days 2 hours left
					// gives 4 open days, which unlocks Tab3, writes 4 back to the activity data
					// and adds its red point.
					if (mOpenDayCount != 7 - restTimeSpan.Days) {
						mOpenDayCount = 7 - restTimeSpan.Days;
						mActivityData.OpenDay = mOpenDayCount;
						FillDayTabLock();
						
						GameObject goTog = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
						GameObject go = FindElementGo(goTog, "Tab" + (mOpenDayCount - 1));
						FillDayRedPoint(go, mOpenDayCount);
					}
				}
				else 
				{
					// Once the time is up, a refresh event is broadcast, the pool cleared and the
					// page closed.
					EventMgr.Instance.DispatchEvent (new CoreEvent (GameEventIDs.EID_REFRESH_SEVERDAY, 0));
					UIGameObjectPool.Clear();
					Close (null);
				}
				// The accumulator resets to 0 rather than carrying the overshoot, so 1.02 s
				// becomes 0, not 0.02.
				mUpdateSeconds = 0;
			}
		}
	}
	
	#endregion
}
