/*
 * Keeps one lazily created instance that shows item-gain popups and three kinds of detail popup
 * (item info, a list of text rows, enemy info) under the UI manager's root object. Each popup
 * prefab is loaded once, asynchronously, through ResMgr; the load callback parents and positions
 * it, then later calls reuse the cached object. Gain popups are cloned from a hidden template and
 * destroyed after their animation, while detail popups are shown and hidden in place. The item and
 * text-list popups share one showing flag, so only one of them can be open at a time; the enemy
 * popup has its own flag. Sorting orders are derived from UIManager.PageOrderingSort so the popups
 * draw above the current page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 通过UIManager将消息传入，负责消息的展开和渲染
/// </summary>
public class UIMessage
{
    /// <summary>
    /// Created on the first read of Instance and cleared by Dispose, so the next read after Dispose
    /// builds a fresh object.
    /// </summary>
    private static UIMessage mInstanse;

    /// <summary>
    /// Parent for every loaded popup; it is read in the constructor, so UIManager.Instance must
    /// exist before Instance is first read.
    /// </summary>
    GameObject mUIManager = null;
    /// <summary>
    /// Hidden template for gain popups; MessagePopUpStart clones it once per item and never shows
    /// it directly.
    /// </summary>
    GameObject mMsgTip = null;
    /// <summary>
    /// Latest item given to the single-item MessagePopUp; the load callback reads it, so only the
    /// last item set during a pending load is shown.
    /// </summary>
    VirtualItem item;
    /// <summary>
    /// True while the gain-popup prefab is loading, so later calls do not start a second load.
    /// </summary>
    bool mLoading = false;

    /// <summary>
    /// While true, ShowGet stays on its current item and does not move to the next one.
    /// </summary>
    bool isstop = false;

    GameObject hero2peace = null;
    /// <summary>
    /// OnHero2PeaceLoad fills the loaded object only when this is non-zero.
    /// </summary>
    int HeroId = 0;

	GameObject mCommonInfoObj = null;
	UIPopupObjInfo mObjInfo = null;
	VirtualItem mDetailItem = null;
	/// <summary>
	/// True when this class created mDetailItem through VirtualItem.Creator; FillCommonInfo then
	/// disposes that item once it has filled the labels.
	/// </summary>
	bool mDetailItemIsCreate = false;
	/// <summary>
	/// World position of the anchor RectTransform; mOffset is then added in local space to place
	/// the popup beside it.
	/// </summary>
	Vector3 mDetaiPos;
	Vector3 mOffset;
	/// <summary>
	/// Shared by the item popup and the text-list popup: while it is true, every Show call for
	/// either popup returns at once.
	/// </summary>
	bool mbShowing = false;
	/// <summary>
	/// One-shot description override; FillCommonInfo uses it instead of the item's own description
	/// and then clears it.
	/// </summary>
	string tempDes;

	GameObject mStringInfoObj = null;
	UIPopupObjInfo mStringObjInfo = null;
	Vector3 mStringDetaiPos;
	Vector3 mStringOffset;
	/// <summary>
	/// Rows for the text-list popup; FillStringInfo lays out one row per entry.
	/// </summary>
	string[] mStringDes;

	GameObject mGoEnemyInfo = null;
	UIPopupObjInfo mEnemyObjInfo = null;
	int mEnemyId = 0;
	bool mIsBoss = false;
	Vector3 mEnemyPos;
	Vector3 mEnemyOffset;
	/// <summary>
	/// Enemy popup's own open flag, independent of mbShowing.
	/// </summary>
	bool mbEnemyShowing = false;

    private UIMessage()
    {
        mUIManager = UIManager.Instance.gameObject;
    }

    public static UIMessage Instance
    {
        get
        {
            // Lazy creation with no locking; this relies on every caller running on Unity's main
            // thread.
            if (mInstanse == null)
            {
                mInstanse = new UIMessage();
            }
            return mInstanse;
        }
    }

    public void Dispose()
    {
        // Does nothing if the instance is already cleared. mMsgTip is only dropped, while the
        // hero, item-info and enemy objects are destroyed.
        if (mInstanse != null)
        {
            mInstanse = null;
            mMsgTip = null;

            if (hero2peace)
            {
                hero2peace.Destroy();
                hero2peace = null;
            }

			if (mCommonInfoObj)
			{
				mCommonInfoObj.Destroy();
				mCommonInfoObj = null;
			}

			if (mGoEnemyInfo)
			{
				mGoEnemyInfo.Destroy();
				mGoEnemyInfo = null;
			}
        }
    }

    // 道具弹出快捷条显示（滚动方式）
    private IEnumerator ShowGet(VirtualItem[] mItem)
    {
        // Items are shown one after another, with at least one second between them.
        for (int i = 0; i < mItem.Length; i++)
        {
            // IDs strictly between 9000 and 10000 open the AddApple page instead of a popup. For
            // example, 9500 opens the page, while 9000 and 10000 take the popup branch.
            if (mItem[i].ID > 9000 && mItem[i].ID < 10000)
            {
                isstop = true;
                JSONObject j = new JSONObject();
                j.AddField("overlap", true);
                j.AddField("fellowID", mItem[i].ID);
                UIManager.Instance.OpenPage(UIPageEnum.AddApple, j);
            }
            else
            { 
                isstop = false;
                MessagePopUp(mItem[i]);
            }

            // Waits frame by frame for as long as isstop stays true; the popup branch clears it
            // before showing, so ordinary items never wait here.
            while (isstop)
            { yield return 1; }

            // Each clone lives for 1.3 s, so consecutive gain popups overlap by about 0.3 s.
            yield return new WaitForSeconds(1f);
        }
        yield return 1;

    }
	
	public void MessagePopUpProtoItems(JSONObject json)
	{
		// Turns the JSON array into proto items, has RewardProcess pick the rewards to show (with
		// RewardFrom.Buy), converts each one to a VirtualItem and queues them through ShowGet.
		var rewards = RewardProcess.GetDiffRewardsForShow(ProtoItemInfo.ParseArray(json), null, RewardFrom.Buy);
		MessagePopUp(System.Array.ConvertAll(rewards, a => VirtualItem.Creator(a.item_id, a.item_type, a.item_num)));
	}

    public void MessagePopUp(List<VirtualItem> items)
    {
        // The coroutine runs on GameMgr because this class is not a MonoBehaviour.
        GameMgr.Instance.StartCoroutine(ShowGet(items.ToArray()));
    }
    public void MessagePopUp(VirtualItem[] items)
    {
        GameMgr.Instance.StartCoroutine(ShowGet(items));
    }

	/// <summary>
    /// 获得物品
    /// </summary>
    /// <param name="vi"></param>
    public void MessagePopUp(VirtualItem vi)
    {
        // A null item is ignored without any effect on the queue or loading state.
        if(vi == null)
        {
            return;
        }
        
        item = vi;

        // The first call starts the load. Calls made during the load take the else branch, where
        // MessagePopUpStart exits at once because the template is still null, so only the item
        // stored last is shown when loading completes.
        if (mMsgTip == null && !mLoading)
        {
            mLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PoptxtGet", OnMsgPopUpInitiated);
        }
        else 
        {
            UIManager.Instance.StartCoroutine(MessagePopUpStart(item));
        }
    }

	public void MessagePopUp(string message, VirtualItem vi, float waitTime=1f)
	{
		// Shows the text message first, then the item popup after waitTime seconds (default 1).
		GameMgr.Instance.StartCoroutine(PopupGetWithMessage(message, vi, waitTime));
	}

	[NoToLua]
	private IEnumerator PopupGetWithMessage(string message, VirtualItem vi, float waitTime=1f)
	{
		UIManager.Instance.MessagePopUp(message);
		yield return new WaitForSeconds(waitTime);
		MessagePopUp(vi);
	}

    private void OnMsgPopUpInitiated(GameObject instance)
    {
        // Cleared before the null check, so a failed load can be retried by the next call.
        mLoading = false;
        if (instance == null)
        {
            Log.oe("OnMsgPopUpInitiated::instance is null!");
            return;
        }

        // Each clone copies this Canvas, and MessagePopUpStart relies on it to override sorting.
        instance.AddComponent<Canvas>();
        mMsgTip = instance;
        instance.transform.SetParent(mUIManager.transform);
        instance.transform.localScale = Vector3.one;
        // The template stays inactive; only its clones appear on screen.
        instance.SetActive(false);

        UIManager.Instance.StartCoroutine(MessagePopUpStart(item));
    }

    IEnumerator MessagePopUpStart(VirtualItem vi)
    {
        // Without a loaded template there is nothing to clone, so the coroutine ends and the item
        // is dropped.
        if (mMsgTip == null)
        {
            yield break;
        }

        // The clone takes the template's parent, position and scale, so every gain popup appears
        // in the same place.
        GameObject go = Object.Instantiate(mMsgTip) as GameObject;
        go.transform.SetParent(mMsgTip.transform.parent);
        go.transform.localPosition = mMsgTip.transform.localPosition;
        go.transform.localScale = mMsgTip.transform.localScale;
        go.SetActive(true);

        Image icon = go.transform.Find("GrpOBJ/ImgMask/Image").GetComponent<Image>();
        UIUtility.FillIcon(vi, icon);

        Image frame = go.transform.Find("GrpOBJ/ImgFrame").GetComponent<Image>();
        frame.gameObject.SetActive(true);
        UIUtility.FillFrame(vi, frame);

        Mask mask = go.transform.Find("GrpOBJ/ImgMask").GetComponent<Mask>();
        UIUtility.FillMask(vi, mask);

        //lbl change 
        Text lbl = go.transform.Find("LblGetNum").GetComponent<Text>();
        // Gains read "X 5" under the MSG_GET label; a negative count such as -3 replaces the text
        // with "-3" and uses MSG_LOSE.
        lbl.text = "X " + vi.Count;
        if(vi.Count < 0)
        {
            lbl.text = vi.Count.ToString();
            UIUtility.FillText(go.transform, "LblGet", KeywordsMgr.T("MSG_LOSE"));
        }
        else
        {
            UIUtility.FillText(go.transform, "LblGet", KeywordsMgr.T("MSG_GET"));
        }

         Canvas canv = go.GetComponent<Canvas>();
        canv.enabled = true;
        canv.overrideSorting = true;
        // Places gain popups 12 above the current page order. For example, with PageOrderingSort
        // 100 the order is 112, above the detail popups (up to 107).
        canv.sortingOrder = 2 + UIManager.Instance.PageOrderingSort + 10;

        Animator animCtrl = go.GetComponent<Animator>();
        // The prefab's Animator plays the popup motion on the "play" trigger; the clone is
        // destroyed 1.3 s later whatever state the animation is in.
        animCtrl.SetTrigger("play");

        go.SetActive(true);
        go.transform.SetAsLastSibling();
        yield return new WaitForSeconds(1.3f);
        go.Destroy();
    }

    //碎片兑换成英雄
    public void ShowGetHeroToPeace(int id,int sortingOrder = 0)
    {
        // Only opens the page with the hero ID and sorting order; it does not use hero2peace or
        // HeroId.
        JSONObject j = new JSONObject();
        j.AddField("HeroId", id);
        j.AddField("sortingOrder", sortingOrder);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GET_HERO_TO_PEACE, j);
    }

    /// <summary>
    /// Parents the loaded object at the root's origin with unit scale; the contents and click
    /// handler are filled only when HeroId is non-zero.
    /// </summary>
    private void OnHero2PeaceLoad(GameObject go)
    {
        hero2peace = go;
        go.transform.SetParent(mUIManager.transform);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        if (HeroId != 0)
        {
            int soulCount = PlayerActorUtil.GetSoulToFellow(HeroId);
            Image icon = go.transform.Find("ImgBlackBg/Item/ImgIcon").GetComponent<Image>();
            UIUtility.FillIcon(HeroId, icon);

            Image frame = go.transform.Find("ImgBlackBg/Item/ImgFrame").GetComponent<Image>();
            // The frame comes from a temporary item whose ID is 10000 + HeroId (HeroId 25 gives
            // 10025); it is disposed right after filling the frame.
            VirtualItem vi = VirtualItem.CreateForRewardShow(10000 + HeroId);
            UIUtility.FillFrame(vi, frame);
            vi.Dispose(); vi = null;

            Text numberText = go.transform.Find("ImgBlackBg/Item/LblNumber").GetComponent<Text>();
            numberText.text = soulCount.ToString();

            Button btn = go.transform.Find("ImgBlackBg").GetComponent<Button>();
            // Tapping the background closes the object through OnClickHero2Peace.
            btn.onClick.AddListener(OnClickHero2Peace);
        }
    }

    private void OnClickHero2Peace()
    {
        // The null check lets only the first tap destroy the object and dispatch
        // INSTANCE_HERO_PIECE_GET_FINISH; later taps do nothing.
        if (hero2peace != null)
        {
            hero2peace.Destroy();
            hero2peace = null;

            EventMgr.Instance.DispatchEvent(new CoreEvent(EventDefine.INSTANCE_HERO_PIECE_GET_FINISH, 0));
        }
    }

    //*********************显示Obj详细的弹出信息*************************
    public bool BShowing
    {
        get { return mbShowing; }
        // Setting this to false lets the next Show call open a popup without hiding the current
        // one.
        set { mbShowing = value; }
    }

	/// <summary>
	/// Routes by item type. Fellow, equipment, talent-book and box types open their own pages,
	/// gifts open an overlap page, and every other type uses the positioned common popup. The item
	/// passed in is never disposed here.
	/// </summary>
	public void ShowDetailInfo(VirtualItem item, RectTransform trans = null, float scale = 1)
    {
        if (mbShowing || item == null)
        {
            return;
        }
        // The page branches leave this flag set. In this class only HideDetailInfo, HideStringInfo
        // or the BShowing setter clear it again.
        mbShowing = true;
		mDetailItem = item;
		mDetailItemIsCreate = false;

		switch (item.Type)
        {
			// fellow soul
			case (int)EItemType.FELLOW:
			case (int)ItemType.FellowPiece:
                {
					JSONObject param  = new JSONObject();
                    param.AddField("overlap", true);
					param.AddField("itemId", mDetailItem.ID);
					UIManager.Instance.OpenPage(UIPageEnum.HeroInfo, param);
                }
				break;
			// Gift
			case (int)ItemType.Gift:
                // A positive instance ID is used first, then a non-zero template ID. With neither
                // one, the flag is reset so that later calls are not blocked.
                if (item.InstanceId > 0)
                {
                    UIManager.Instance.OpenOverlapPage(UIPageEnum.GiftDetail, new JSONObject(delegate(JSONObject a)
                    {
                        a.AddField("item", item.InstanceId);
                    }));
                }
                else if (item.ID != 0)
                {
                    UIManager.Instance.OpenOverlapPage(UIPageEnum.GiftDetail, new JSONObject(delegate(JSONObject a)
                    {
                        a.AddField("itemID", item.ID);
                    }));
                }
                else
                {
                    mbShowing = false;
                }
                break;
			// equipment confirm
			case (int)EItemType.EQUIP:
			case (int)ItemType.EquipmentPiece:
                {
					JSONObject param = new JSONObject();
                    param.AddField("overlap", true);
					param.AddField("itemId", mDetailItem.ID);
					UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_EQUIP_INFO, param);
                }
				break;
			// talent-book
			case (int)ItemType.TalentBook:
			case (int)ItemType.TalentBookPiece:
                {
					JSONObject param = new JSONObject();
                    param.AddField("overlap", true);
					param.AddField("itemId", mDetailItem.ID);
					UIManager.Instance.OpenPage(UIPageEnum.BookDetail, param);
                }
				break;
			case (int)EItemType.BOX:	// box
			case (int)ItemType.BoxConsumption:	// box
				{
					JSONObject param = new JSONObject();
					param.AddField("overlap", true);
					var itemID = mDetailItem.ID;
					// BoxConsumption IDs are shifted down by 10000 before they are sent; for
					// example, 10042 is sent as 42.
					if (mDetailItem.Type == (int)ItemType.BoxConsumption)
						itemID = mDetailItem.ID - 10000;
					else
						itemID = mDetailItem.ID;
					param.AddField("ID", itemID);
					param.AddField("hideArrow", true);
					param.AddBoolField("hideFindWay", true);
					UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, param);
				}
				break;
			// popup common info
			default:
				// Without an anchor, the popup reuses the position and offset from the previous
				// call.
				if (trans != null)
				{
					mDetaiPos = trans.position;
					// Anchors below -0.3 force the popup above them (scale 1), anchors at 0.5 or
					// higher force it below (scale -1), and anchors in between keep the caller's
					// scale.
					if (mDetaiPos.y < -0.3)
						scale = 1;
					else if (mDetaiPos.y >= 0.5)
						scale = -1;

					float x = 0;
					// Anchors far to the left or right push the popup sideways by 60 plus half the
					// anchor's width. For example, width 100, height 80 at (-2, 0.6) gives an
					// offset of (110, -100).
					if (mDetaiPos.x < -1.2f)
						x = 60f + trans.rect.width / 2;
					else if (mDetaiPos.x > 1.2f)
						x = -60f - trans.rect.width / 2;

					mOffset = new Vector3(x, (60f + trans.rect.height / 2) * scale, 0);
				}
				ShowCommonInfoObj();
				break;
        }
    }

    /// <summary>
    /// Always uses the common popup, whatever the item type, with description replacing the item's
    /// own text for this one showing.
    /// </summary>
    public void ShowDetailInfoByIDWithDes(int itemID, RectTransform trans = null, float scale = 1, string description = null)
    {
        if (mbShowing)
        {
            return;
        }
        VirtualItem item = VirtualItem.Creator(itemID);
        if (item == null)
            return;
        tempDes = description;
        // Set because the item is created here; FillCommonInfo disposes it after filling.
        mDetailItemIsCreate = true;
        mbShowing = true;
        mDetailItem = item;

        if (trans != null)
        {
            mDetaiPos = trans.position;
            if (mDetaiPos.y < -0.3)
                scale = 1;
            else if (mDetaiPos.y >= 0.5)
                scale = -1;

            float x = 0;
            if (mDetaiPos.x < -1.2f)
                x = 60f + trans.rect.width / 2;
            else if (mDetaiPos.x > 1.2f)
                x = -60f - trans.rect.width / 2;

            mOffset = new Vector3(x, (60f + trans.rect.height / 2) * scale, 0);
        }
        ShowCommonInfoObj();
    }

    /// <summary>
    /// Uses the same routing as ShowDetailInfo, except that gifts always pass itemID and Joker
    /// items get the common popup. The created item is disposed only on the common-popup paths,
    /// through FillCommonInfo.
    /// </summary>
    public void ShowDetailInfoByID(int itemID, RectTransform trans = null, float scale = 1)
    {
        if (mbShowing)
        {
            return;
        }
		VirtualItem item = VirtualItem.Creator(itemID);
		if (item == null)
			return;
		mDetailItemIsCreate = true;
		mbShowing = true;
		mDetailItem = item;

		switch (item.Type)
		{
			// fellow soul
			case (int)EItemType.FELLOW:
			case (int)ItemType.FellowPiece:
                {
					JSONObject param  = new JSONObject();
                    param.AddField("overlap", true);
					param.AddField("itemId", mDetailItem.ID);
					UIManager.Instance.OpenPage(UIPageEnum.HeroInfo, param);
                }
				break;
			// Gift
			case (int)ItemType.Gift:
                UIManager.Instance.OpenOverlapPage(UIPageEnum.GiftDetail, new JSONObject(delegate(JSONObject a)
                {
                    a.AddField("itemID", itemID);
                }));
                break;
			// equipment confirm
			case (int)EItemType.EQUIP:
			case (int)ItemType.EquipmentPiece:
                {
					JSONObject param = new JSONObject();
                    param.AddField("overlap", true);
					param.AddField("itemId", mDetailItem.ID);
					UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_EQUIP_INFO, param);
                }
				break;
			// talent-book
			case (int)ItemType.TalentBook:
			case (int)ItemType.TalentBookPiece:
                {
					JSONObject param = new JSONObject();
                    param.AddField("overlap", true);
					param.AddField("itemId", mDetailItem.ID);
					UIManager.Instance.OpenPage(UIPageEnum.BookDetail, param);
                }
				break;
			case (int)EItemType.BOX:	// box
			case (int)ItemType.BoxConsumption:	// box
				{
					JSONObject param = new JSONObject();
					param.AddField("overlap", true);
					var boxID = mDetailItem.ID;
					if (mDetailItem.Type == (int)ItemType.BoxConsumption)
						boxID = mDetailItem.ID - 10000;
					else
						boxID = mDetailItem.ID;
					param.AddField("ID", boxID);
					param.AddField("hideArrow", true);
                    param.AddBoolField("hideFindWay", true);
					UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, param);
				}
                break;
            // 捕获
            case (int)ItemType.Joker:
                {
                    if (trans != null)
                    {
                        mDetaiPos = trans.position;
                        if (mDetaiPos.y < -0.3)
                            scale = 1;
                        else if (mDetaiPos.y >= 0.5)
                            scale = -1;

                        float x = 0;
                        if (mDetaiPos.x < -1.2f)
                            x = 60f + trans.rect.width / 2;
                        else if (mDetaiPos.x > 1.2f)
                            x = -60f - trans.rect.width / 2;

                        mOffset = new Vector3(x, (60f + trans.rect.height / 2) * scale, 0);
                    }
                    ShowCommonInfoObj();
                }
                break;
            // popup common info
			default:
                if (trans != null)
                {
                    mDetaiPos = trans.position;
                    if (mDetaiPos.y < -0.3)
                        scale = 1;
                    else if (mDetaiPos.y >= 0.5)
                        scale = -1;

                    float x = 0;
                    if (mDetaiPos.x < -1.2f)
                        x = 60f + trans.rect.width / 2;
                    else if (mDetaiPos.x > 1.2f)
                        x = -60f - trans.rect.width / 2;

                    mOffset = new Vector3(x, (60f + trans.rect.height / 2) * scale, 0);
                }
				ShowCommonInfoObj();
				break;
        }
    }


	//***********通用的ObjectInfo******************
	[NoToLua]
	private void ShowCommonInfoObj()
	{
		// The first call loads the prefab and the load callback places it; later calls refill,
		// place and show the cached object.
		if (mCommonInfoObj == null)
		{
			ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PopupObjInfo", OnCommonInfoObjLoaded);
		}
		else
		{
			FillCommonInfo();

			mCommonInfoObj.transform.SetAsLastSibling();
			mCommonInfoObj.transform.position = mDetaiPos;
			// The popup is first moved onto the anchor in world space, and then the offset is
			// added in local units.
			mCommonInfoObj.transform.localPosition += mOffset;
			// Tells UIPopupObjInfo that the popup sits below its anchor whenever the vertical
			// offset is negative.
			mObjInfo.down = mOffset.y < 0;
			mCommonInfoObj.SetActive(true);
		}
	}

	[NoToLua]
	public void HideDetailInfo()
	{
		// Also bound to the popup's close button. Clearing the shared flag re-enables both the
		// item popup and the text-list popup.
		mbShowing = false;
		if (mCommonInfoObj != null)
		{
			mCommonInfoObj.SetActive(false);
		}
	}

	[NoToLua]
	private void OnCommonInfoObjLoaded(GameObject go)
	{
		mObjInfo = go.GetComponentInChildren<UIPopupObjInfo>();
		
		mCommonInfoObj = go;
		if (mCommonInfoObj == null)
			return;

		// The listener is added only here, and this callback runs once per loaded prefab, so the
		// close button is bound once.
		Button closeButton = mCommonInfoObj.transform.Find("PopupObjInfo/BtnClose").GetComponent<Button>();
        closeButton.onClick.AddListener(HideDetailInfo);

		mCommonInfoObj.transform.SetParent(mUIManager.transform);
		mCommonInfoObj.transform.localScale = Vector3.one;
		mCommonInfoObj.transform.position = mDetaiPos;
		mCommonInfoObj.transform.localPosition += mOffset;
		mCommonInfoObj.transform.SetAsLastSibling();
		mObjInfo.down = mOffset.y < 0;

		FillCommonInfo();

		go.SetActive(true);
	}

	[NoToLua]
	private void FillCommonInfo()
	{
		if (mDetailItem == null || mCommonInfoObj == null)
			return;

		int pageOrder = UIManager.Instance.PageOrderingSort;
		Canvas canvas = mCommonInfoObj.GetComponent<Canvas>();
		// Root and frame draw at page order + 6 and the close button at + 7, so the button stays
		// above the frame.
		canvas.sortingOrder = 2 + pageOrder + 4;

		Canvas panelCanvas = mCommonInfoObj.transform.Find("PopupObjInfo/GrpFrame").GetComponent<Canvas>();
		panelCanvas.sortingOrder = 2 + pageOrder + 4;

		Canvas btnCanvas = mCommonInfoObj.transform.Find("PopupObjInfo/BtnClose").GetComponent<Canvas>();
		btnCanvas.sortingOrder = 2 + pageOrder + 5;

		Transform lblTrans = mCommonInfoObj.transform.Find("PopupObjInfo/GrpFrame/GrpTop/LblName");
		Text lbl = null;
		if (lblTrans != null)
			lbl = lblTrans.GetComponent<Text>();
		if (lbl != null)
		{
			// Quality is 1-based; quality 1 picks the first entry of the color table for the name.
			lbl.text = string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mDetailItem.Quality - 1], mDetailItem.Name);
		}		

		lblTrans = mCommonInfoObj.transform.Find("PopupObjInfo/GrpFrame/GrpTop/LblUse");
		if (lblTrans != null)
			lbl = lblTrans.GetComponent<Text>();
		if (lbl != null)
		{
			lbl.text = mDetailItem.ItemShowTypeName;
		}

		lblTrans = mCommonInfoObj.transform.Find("PopupObjInfo/GrpFrame/GrpBottom/ImgDescribe/LblDescribe");
		if (lblTrans != null)
			lbl = lblTrans.GetComponent<Text>();
		if (lbl != null)
		{
            if (tempDes == null)
            {
                // Without an override, the item's own description is used; either text is passed
                // through the quality colour-tag transform.
                lbl.text = UIUtility.TransformTextColorTag(mDetailItem.Description, mDetailItem.Quality);
            }
            else
            {
                lbl.text = UIUtility.TransformTextColorTag(tempDes, mDetailItem.Quality);
                tempDes = null;
            }
		}

		lblTrans = mCommonInfoObj.transform.Find("PopupObjInfo/GrpFrame/GrpWay/ImgWay/LblWay");
		if (lblTrans != null)
			lbl = lblTrans.GetComponent<Text>();
		if (lbl != null)
		{
			// The drop-ways label is hidden when the item has no drop ways.
			if (string.IsNullOrEmpty(mDetailItem.DropWays))
			{
				lbl.gameObject.SetActive(false);
			}
			else
			{
				lbl.gameObject.SetActive(true);
				lbl.text = mDetailItem.DropWays;
			}
		}

        // Only items created by the ByID methods are disposed; after that, any refill returns
        // early until a Show call sets a new item.
        if (mDetailItemIsCreate)
        {
            mDetailItemIsCreate = false;
            mDetailItem.Dispose();
            mDetailItem = null;
        }
	}

    public void ShowMultiGetInfo(RectTransform trans = null, float scale = 1)
    {
        // Rows come from the local player's multi-get list and are shown through ShowStringInfo.
        string[] info = GameMgr.Instance.LocalPlayerInfo.GetMultiGetStringList();
        ShowStringInfo(info, trans, scale);
    }

	//***********通用的StringInf列表弹框，类型是“说明 + 文本列表”******************
	public void ShowStringInfo(string[] stringDes, RectTransform trans = null, float scale = 1)
	{
		// Shares mbShowing with the item popup, so it opens only if neither popup is open; a null
		// list is ignored.
		if (mbShowing || stringDes == null)
		{
			return;
		}
		mbShowing = true;
		mStringDes = stringDes;

		if (trans != null)
		{
			mStringDetaiPos = trans.position;
			if (mStringDetaiPos.y < -0.3)
				scale = 1;
			else if (mStringDetaiPos.y >= 0.5)
				scale = -1;

			float x = 0;
			// No horizontal shift, and a 40-unit gap instead of 60; an anchor 50 high gives a
			// vertical offset of 65 times the scale.
			mStringOffset = new Vector3(x, (40f + trans.rect.height / 2) * scale, 0);
		}
		ShowStringInfoObj();
	}

	[NoToLua]
	private void ShowStringInfoObj()
	{
		if (mStringInfoObj == null)
		{
			// The first call loads the prefab; later calls refill, place and show the cached
			// object.
			ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PopupStringList", OnStringInfoObjLoaded);
		}
		else
		{
			FillStringInfo();

			mStringInfoObj.transform.SetAsLastSibling();
			mStringInfoObj.transform.position = mStringDetaiPos;
			mStringInfoObj.transform.localPosition += mStringOffset;
			mStringObjInfo.down = mStringOffset.y < 0;
			mStringInfoObj.SetActive(true);
		}
	}

	[NoToLua]
	private void OnStringInfoObjLoaded(GameObject go)
	{
		mStringObjInfo = go.GetComponentInChildren<UIPopupObjInfo>();

		mStringInfoObj = go;
		if (mStringInfoObj == null)
			return;

		Button closeButton = mStringInfoObj.transform.Find("Detail/BtnClose").GetComponent<Button>();
		closeButton.onClick.AddListener(HideStringInfo);

		mStringInfoObj.transform.SetParent(mUIManager.transform);
		mStringInfoObj.transform.localScale = Vector3.one;
		mStringInfoObj.transform.position = mStringDetaiPos;
		mStringInfoObj.transform.localPosition += mStringOffset;
		mStringInfoObj.transform.SetAsLastSibling();
		mStringObjInfo.down = mStringOffset.y < 0;

		FillStringInfo();

		go.SetActive(true);
	}

	[NoToLua]
	public void HideStringInfo()
	{
		// Also bound to the close button; clears the same flag that HideDetailInfo clears.
		mbShowing = false;
		if (mStringInfoObj != null)
		{
			mStringInfoObj.SetActive(false);
		}
	}

	[NoToLua]
	private void FillStringInfo()
	{
		if (mStringInfoObj == null)
			return;

		int pageOrder = UIManager.Instance.PageOrderingSort;
		Canvas canvas = mStringInfoObj.GetComponent<Canvas>();
		// Root and frame at page order + 6, close button at + 7, the same layering as the item
		// popup.
		canvas.sortingOrder = 2 + pageOrder + 4;

		Canvas panelCanvas = mStringInfoObj.transform.Find("Detail/GrpFrame").GetComponent<Canvas>();
		panelCanvas.sortingOrder = 2 + pageOrder + 4;

		Canvas btnCanvas = mStringInfoObj.transform.Find("Detail/BtnClose").GetComponent<Canvas>();
		btnCanvas.sortingOrder = 2 + pageOrder + 5;

		// The ImgDescribe row serves only as a hidden template; the visible rows are copies named
		// ImgDescribe0, ImgDescribe1 and so on.
		Transform imageCorner = mStringInfoObj.transform.Find("Detail/GrpFrame/GrpBottom/ImgDescribe");
		if (imageCorner != null)
			imageCorner.gameObject.SetActive(false);

		int dealLength = mStringDes.Length;
		RectTransform rectTransGrpFrame = mStringInfoObj.transform.Find("Detail/GrpFrame").GetComponent<RectTransform>();
		// The frame moves down 12 units per row; three rows put it at y = -36.
		rectTransGrpFrame.anchoredPosition = new Vector2(rectTransGrpFrame.anchoredPosition.x, -12 * dealLength);

		for (int i = 0; i < dealLength; ++i)
		{
			Transform root = mStringInfoObj.transform.Find("Detail/GrpFrame/GrpBottom/ImgDescribe" + i);
			// Missing rows are cloned from the template, and rows that already exist are reused
			// between calls.
			if (root == null)
			{
				root = UnityEngine.Object.Instantiate(imageCorner);
				root.name = "ImgDescribe" + i;
				root.transform.SetParent(imageCorner.transform.parent);
				root.transform.SetAsLastSibling();
				root.transform.localScale = imageCorner.transform.localScale;
			}

			if (root != null)
			{
				Transform lblTrans = root.transform.Find("LblDescribe");
				Text lbl = null;
				if (lblTrans != null)
					lbl = lblTrans.GetComponent<Text>();
				if (lbl != null)
				{
					lbl.text = mStringDes[i];
				}
				root.gameObject.SetActive(true);
			}
		}

		// Hides rows left over from a longer earlier list. The bound is GrpBottom's child count,
		// which includes the template, so it reaches past the highest row index.
		for (int i = mStringDes.Length; i < imageCorner.parent.childCount; ++i)
		{
			Transform root = mStringInfoObj.transform.Find("Detail/GrpFrame/GrpBottom/ImgDescribe" + i);
			if (root != null)
			{
				root.gameObject.SetActive(false);
			}
		}
	}

	//***********通用的EnemyInfo弹窗******************
	public void ShowEnemyInfo(int actorId, RectTransform trans, float scale = 1, bool isBoss = false)
	{
		// Uses its own flag, so it can open while an item or text-list popup is open; actor IDs
		// must be positive.
		if (mbEnemyShowing || actorId <= 0)
		{
			return;
		}
		mbEnemyShowing = true;
		
		mIsBoss = isBoss;
		mEnemyId = actorId;

		if (trans != null)
		{
			mEnemyPos = trans.position;
			// Uses a lower threshold (-0.6) than the other popups to force the popup above the
			// anchor, and never shifts it sideways.
			if (mEnemyPos.y < -0.6)
				scale = 1;
			else if (mEnemyPos.y >= 0.5)
				scale = -1;

			mEnemyOffset = new Vector3(0, (60f + trans.rect.height / 2) * scale, 0);
		}
		ShowPublicEnemyInfo();
	}
	
	private void ShowPublicEnemyInfo()
	{
		if (mGoEnemyInfo == null)
		{
			// The first call loads the prefab; later calls refill, place and show the cached
			// object.
			ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PublicFellowInfo", OnEnemyInfoObjLoaded);
		}
		else
		{
			FillEnemyInfo();

			mGoEnemyInfo.transform.SetAsLastSibling();
			mGoEnemyInfo.transform.position = mEnemyPos;
			mGoEnemyInfo.transform.localPosition += mEnemyOffset;
			mEnemyObjInfo.down = mEnemyOffset.y < 0;
			mGoEnemyInfo.SetActive(true);
		}
	}

	public void HideEnemyInfo()
	{
		// Also bound to the enemy popup's close button.
		mbEnemyShowing = false;
		if (mGoEnemyInfo != null)
		{
			mGoEnemyInfo.SetActive(false);
		}
	}

	[NoToLua]
	private void OnEnemyInfoObjLoaded(GameObject go)
	{
		mEnemyObjInfo = go.GetComponentInChildren<UIPopupObjInfo>();

		mGoEnemyInfo = go;
		if (mGoEnemyInfo == null)
			return;

		Button closeButton = mGoEnemyInfo.transform.Find("PublicFellowInfo/BtnClose").GetComponent<Button>();
		closeButton.onClick.AddListener(HideEnemyInfo);

		mGoEnemyInfo.transform.SetParent(mUIManager.transform);
		mGoEnemyInfo.transform.localScale = Vector3.one;
		mGoEnemyInfo.transform.position = mEnemyPos;
		mGoEnemyInfo.transform.localPosition += mEnemyOffset;
		mGoEnemyInfo.transform.SetAsLastSibling();
		mEnemyObjInfo.down = mEnemyOffset.y < 0;

		FillEnemyInfo();

		go.SetActive(true);
	}

	private void FillEnemyInfo()
	{
		if (mEnemyId <= 0 || mGoEnemyInfo == null)
			return;

		int pageOrder = UIManager.Instance.PageOrderingSort;
		Canvas canvas = mGoEnemyInfo.GetComponent<Canvas>();
		// Root at page order + 4, frame at + 5 and close button at + 6, all below the item and
		// text-list popups.
		canvas.sortingOrder = 2 + pageOrder + 2;

		Canvas panelCanvas = mGoEnemyInfo.transform.Find("PublicFellowInfo/GrpFrame").GetComponent<Canvas>();
		panelCanvas.sortingOrder = 2 + pageOrder + 3;

		Canvas btnCanvas = mGoEnemyInfo.transform.Find("PublicFellowInfo/BtnClose").GetComponent<Canvas>();
		btnCanvas.sortingOrder = 2 + pageOrder + 4;

		Transform lblTrans = mGoEnemyInfo.transform.Find("PublicFellowInfo/GrpFrame/GrpTop/LblName");
		Text lbl = null;
		Image icon = null;
		if (lblTrans != null)
			lbl = lblTrans.GetComponent<Text>();
		if (lbl != null)
		{
			// Name, icon, frame, level and description are all looked up from the actor ID through
			// PlayerActorUtil and UIUtility.
			lbl.text = PlayerActorUtil.GetRoleName(mEnemyId);
		}

		lblTrans = mGoEnemyInfo.transform.Find("PublicFellowInfo/GrpFrame/GrpTop/ImgFellow");
		if (lblTrans != null)
			icon = lblTrans.GetComponent<Image>();
		UIUtility.FillIcon(mEnemyId, icon);

		lblTrans = mGoEnemyInfo.transform.Find("PublicFellowInfo/GrpFrame/GrpTop/ImgFellow/ImgFrame");
		if (lblTrans != null)
			icon = lblTrans.GetComponent<Image>();
		UIUtility.FillFrameByID(mEnemyId, icon);

		lblTrans = mGoEnemyInfo.transform.Find("PublicFellowInfo/GrpFrame/GrpTop/Level");
		if (lblTrans != null)
			lbl = lblTrans.GetComponent<Text>();
		if (lbl != null)
		{
			lbl.text = string.Format("Lv.{0}", PlayerActorUtil.GetNpcLevel(mEnemyId));
		}

		lblTrans = mGoEnemyInfo.transform.Find("PublicFellowInfo/GrpFrame/GrpTop/Boss");
		if (lblTrans != null)
		{
			// The boss marker shows only when the caller passed isBoss as true.
			if (mIsBoss)
			{
				lblTrans.gameObject.SetActive(true);
			}
			else
			{
				lblTrans.gameObject.SetActive(false);
			}
		}

		lblTrans = mGoEnemyInfo.transform.Find("PublicFellowInfo/GrpFrame/GrpBottom/ImgDescribe/LblDescribe");
		if (lblTrans != null)
			lbl = lblTrans.GetComponent<Text>();
		if (lbl != null)
		{
			lbl.text = PlayerActorUtil.GetRoleDescription(mEnemyId);
		}
	}
}
