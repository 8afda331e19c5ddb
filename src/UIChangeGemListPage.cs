/*
 * A scrolling list page where the player picks a gem for one fellow. InitOpenParam loads the
 * actor, the current gem and every unworn gem. InitializePage sorts them into one recommended gem
 * plus a list, then precomputes a position for every slot. FillContent and each scroll move place,
 * recycle and fill only the items whose slots overlap the visible scroll rect, using two object
 * pools. A click asks the fight-team data to switch gems, and the GemChange event closes the page
 * or reports the error.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;

public class UIChangeGemListPage : UIBasePage
{
	GameObject mRoot = null;

	/// <summary>
	/// Gems to show below the recommended slot; after SortGems this excludes gems the current actor
	/// wears and the one promoted to mRecommendGem.
	/// </summary>
	List<GemItem> mGems = null;
	int mActorId = 0;
	PlayerActor mCurActor= null;
	GemItem mCurGem;
	GemItem mChooseGem;
	long mPrevGemId = 0;

	/// <summary>
	/// ID of the last GEM-type item in the current actor's relation items, or 0 when there is none;
	/// drives recommendation and the corner badge.
	/// </summary>
	int mRelationGemID;

	PlayerActor[] mTeamActors;
	/// <summary>
	/// Parallel to mTeamActors by index: the gem each team actor wore when the page initialised,
	/// re-equipped at the end of FillGems.
	/// </summary>
	List<GemItem> mTeamWearGems;

	GemItem mRecommendGem = null;

	GameObject mNoWearListGo;
	GameObject mRecommendListGo;
	GameObject mOrigeHaveGemGo;
	GameObject mOrigeNoHaveGemGo;

	GameObject mGrpGrid = null;
	ScrollRect mScrollView = null;

	Rect mScrollViewRect;
	int mOrigHaveGemItemWidth;
	int mOrigHaveGemItemHeight;
	int mOrigNoHaveGemItemWidth;
	int mOrigNoHaveGemItemHeight;

	/// <summary>
	/// Precomputed anchored positions in content space. With a recommended gem the order is [0]
	/// ImgUnlockBG, [1] recommended item, [2] ImgLockBG, then one entry per gem. Without one it is
	/// [0] ImgLockBG, then the gems.
	/// </summary>
	List<Vector2> mScrollVirtualView = new List<Vector2>();
	/// <summary>
	/// Reused buffer for GetWorldCorners so world-rect checks do not allocate on every scroll
	/// event.
	/// </summary>
	readonly Vector3[] mWorldCorners = new Vector3[4];
	/// <summary>
	/// Ratio of the scroll view's world width to its local width, used to turn item sizes into
	/// world units for the overlap tests.
	/// </summary>
	float mPointScale = 1.0f;

	/// <summary>
	/// Recycled, inactive, unparented item objects; mHaveGoPool holds clones of the UnlockItem
	/// template and mNoHaveGoPool clones of the LockItem template.
	/// </summary>
	Queue<GameObject> mHaveGoPool = new Queue<GameObject>();
	Queue<GameObject> mNoHaveGoPool = new Queue<GameObject>();

	int mCombineGemID;
	/// <summary>
	/// Set once a switch request is sent; it blocks further clicks and scroll refreshes until an
	/// error response clears it.
	/// </summary>
	bool mIsChoose ;
	long gemid;

	/// <summary>
	/// Loading-popup index from PopupAnimLoading; -1 means no popup is shown.
	/// </summary>
	int mLoadIndexFightTeamData = -1;

	#region Init & Open & Close & Update

	public UIChangeGemListPage() {}
	public static UIBasePage Creator()
	{
		UIChangeGemListPage page = UIManager.Instance.gameObject.AddComponent<UIChangeGemListPage>();
		page.PageID = UIPageIDs.PAGE_ID_CHANGE_GEM_LIST;
		page.IsLoadFromResource = false;
		page.IsAutoDispose = true;
		page.IsTop = true;
		page.PageAnimInType = 1;
		page.PageAnimOutType = 2;
		page.StrAssetBundle = new string[]{"ui/treasure:TreasureSwitchUIPage"};

		return page;
	}

	/// <summary>
	/// Resets FightTeamData.Requesting so the request flag does not stay set after the connection
	/// drops.
	/// </summary>
	public override void ConnectionLost(int type)
	{
		base.ConnectionLost(type);
		GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting = false;
	}

	/// <summary>
	/// Runs before InitializePage, which dereferences mCurActor without a check, so "actorid" must
	/// be supplied. "prevgemid" is the gem being replaced and is what the power comparison
	/// restores.
	/// </summary>
	public override void InitOpenParam()
	{
		base.InitOpenParam();
		if(OpenPara.HasField("actorid"))
		{
			mActorId = (int)OpenPara.GetField("actorid").n;
			mCurActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mActorId);
		}
		if(OpenPara.HasField("prevgemid"))
		{
			mPrevGemId = OpenPara.GetField("prevgemid").n;
			mCurGem = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetGem(mPrevGemId);
		}
		mGems = new List<GemItem> ();
		mGems = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetAllGemsNotWear();
	}

	/// <summary>
	/// Order matters: mRelationGemID must be known before SortGems, and SortGems must finish before
	/// InitVirtualScrollView, because the number of slots depends on mGems and mRecommendGem.
	/// </summary>
	public override void InitializePage()
	{
		base.InitializePage();
		mRoot = FindElementGo("TreasureSwitchUIPage");
		EventMgr.Instance.AddEventListener(EventName.GemChange,OnGemChangeEvt);
		Button btnClose = FindElement<Button>(mRoot, "GrpDetail/BtnClose");
		AddButtonEventListener(btnClose, OnClickClose);

		var relations = mCurActor.FellowRelation.CurRelationItems;
		for (int i = 0; i < relations.Count; i++)
		{
			var item = VirtualItem.Creator(relations[i].RelationItemID);
			if(item.Type == (int)EItemType.GEM)
			{
				mRelationGemID = item.ID;
			}
		}

		SortGems ();
		mTeamWearGems = new List<GemItem>();
		var fightData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
		var prefab = fightData.CurrentActiveTeamPrefab;
		// Without an active team the first stored team is used; mTeamActors stays null if that is
		// also null.
		if (prefab == null)
		{
			prefab = fightData.FightTeamPrefabs[0];
		}
		
		if (prefab!=null)
		{
			mTeamActors = prefab.Actors;
			for (int i = 0; i < mTeamActors.Length; ++i)
			{
				GemItem gem = mTeamActors[i].Gem;
				mTeamWearGems.Add (gem);
			}
		}

		Text txtTitle = FindElement<Text>(mRoot, "GrpDetail/ImgTitle/Title");
		FillText(txtTitle, KeywordsMgr.T("MSG_GEM_TREASURE_LIST"));
		mGrpGrid = FindElementGo(mRoot, "GrpDetail/ScrollRectContent/VerticalContent");
		mNoWearListGo = FindElementGo(mGrpGrid, "UnlockGridContent");
		mRecommendListGo = FindElementGo(mGrpGrid, "LockGridContent");

		mOrigeHaveGemGo = FindElementGo(mRoot, "GrpDetail/UnlockItem");
		mOrigeNoHaveGemGo = FindElementGo(mRoot, "GrpDetail/LockItem");
		VisibleGO(mOrigeHaveGemGo, false);
		VisibleGO(mOrigeNoHaveGemGo, false);

		mScrollView = FindElement<ScrollRect>(mRoot, "GrpDetail/ScrollRectContent");
		InitVirtualScrollView();
	}

	/// <summary>
	/// The scroll-driven refresh is attached only after the open animation ends; before that, items
	/// are placed only by FillContent.
	/// </summary>
	public override void NotifyAnimEnd()
	{
		base.NotifyAnimEnd();

		if (mScrollView != null)
		{
			mScrollView.onValueChanged.AddListener(OnScrollMove);
		}
	}

	public override void Dispose()
	{
		if (IsDisposed)
		{
			return;
		}

		EventMgr.Instance.RemoveEventListener(EventName.GemChange,OnGemChangeEvt);

		// Pooled objects were detached by PushHaveGo/PushNoHaveGo, so they are not under the page
		// hierarchy and must be destroyed explicitly here.
		if (mHaveGoPool.Count > 0)
		{
			while (mHaveGoPool.Count > 0)
			{
				UnityEngine.GameObject.Destroy(mHaveGoPool.Dequeue());
			}
		}

		if (mNoHaveGoPool.Count > 0)
		{
			while (mNoHaveGoPool.Count > 0)
			{
				UnityEngine.GameObject.Destroy(mNoHaveGoPool.Dequeue());
			}
		}

		mHaveGoPool = null;
		mNoHaveGoPool = null;

		mNoWearListGo = null;
		mRecommendListGo = null;

		mOrigeHaveGemGo = null;
		mOrigeNoHaveGemGo = null;

		mGrpGrid = null;
		mScrollView = null;

		mChooseGem = null;
		mRoot = null;

		if (mScrollVirtualView != null)
		{
			mScrollVirtualView.Clear();
			mScrollVirtualView = null;
		}
		if(mGems != null)
		{
			mGems.Clear();
			mGems = null;
		}
		mCurActor = null;
		mCurGem = null;

		mTeamActors = null;

		if(mTeamWearGems != null)
		{
			mTeamWearGems.Clear();
			mTeamWearGems = null;
		}
		mRecommendGem = null;

		base.Dispose();
	}
	#endregion


	#region fill
	/// <summary>
	/// The recommended section is filled before the list, and both read positions from
	/// mScrollVirtualView built in InitializePage.
	/// </summary>
	public override void FillContent()
	{
		base.FillContent();
		Show();
		FillRecommendGems();
		FillGems();
	}
	
	public override void Show()
	{
		base.Show();
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventName.TreasureListShow,0));
	}

	/// <summary>
	/// Splits the unworn gems into recommended (CheckGemRelation true) and normal, skipping those
	/// worn by the current actor. The first recommended gem becomes mRecommendGem and the rest go
	/// ahead of the normal gems. For example, recommended [A, B] and normal [C] give mRecommendGem
	/// = A and mGems = [B, C].
	/// </summary>
	void SortGems()
	{
		if(mGems == null) return;
		
		List<GemItem> recommendItems = new List<GemItem>();
		List<GemItem> normalItems = new List<GemItem>();

		for (int i = 0; i < mGems.Count; i++)
		{
			var item = mGems[i];
			if (item.WearFellow != mCurActor.ID)
			{
				if (CheckGemRelation(item))
				{
					recommendItems.Add(item);
				}
				else
				{
					normalItems.Add(item);
				}
			}
		}

		mGems.Clear();

		for (int i = 0; i < recommendItems.Count; i++)
		{
			if (mRecommendGem == null)
			{
				mRecommendGem = recommendItems[i];
			}
			else
			{
				mGems.Add(recommendItems[i]);
			}
		}

		for (int i = 0; i < normalItems.Count; ++i)
		{
			mGems.Add(normalItems[i]);
		}

		// No owned gem matched, but the actor has a relation gem: a placeholder GemItem is built
		// from that ID with -1 as its second argument, and FillRecommendGems picks the no-have
		// template whenever Level is -1.
		if (mRecommendGem == null && mRelationGemID != 0)
		{
			mRecommendGem = new GemItem(mRelationGemID, -1, 0);
		}
	}
	
	/// <summary>
	/// True only when the gem's ID equals mRelationGemID and either its wearer is not found or the
	/// wearer's own relation items do not include that ID. Any other ID gives false.
	/// </summary>
	bool CheckGemRelation(GemItem gem)
	{
		bool canme = true;
		if (gem.ID == mRelationGemID)
		{
			var actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(gem.WearFellow);
			if (actor != null)
			{
				var relations = actor.FellowRelation.CurRelationItems;
				for (int i = 0; i < relations.Count; i++)
				{
					if (relations[i].RelationItemID == mRelationGemID)
					{
						canme = false;
					}
				}
			}
		}
		else
		{
			canme = false;
		}

		return canme;
	}

	void OnScrollMove(Vector2 data)
	{
		if(mIsChoose) return;

		FillRecommendGems();
		FillGems();
	}

	/// <summary>
	/// Builds mScrollVirtualView top-down from cy = 0, moving cy negative by each block's preferred
	/// height. Each position is offset by pivot times size, so it is the anchored position of that
	/// element.
	/// </summary>
	void InitVirtualScrollView()
	{
		var scrollRect = mScrollView;
		if (!scrollRect)
		{
			return;
		}

		var verticalContent = FindElementGo(scrollRect.gameObject, "VerticalContent/ImgUnlockBG");
		LayoutElement layout = null;
		RectTransform rectTransform = null;
		if (verticalContent)
		{
			layout = verticalContent.GetComponent<LayoutElement>();
			rectTransform = verticalContent.GetComponent<RectTransform>();
		}
		else
		{
			return;
		}

		if (!layout)
		{
			return;
		}

		mScrollVirtualView.Clear();

		int cx = 0;
		int cy = 0;

		if (mRecommendGem != null)
		{
			// Example: a 600x100 background with pivot (0.5, 0.5) gives slot (300, -50), and cy
			// becomes -100.
			mScrollVirtualView.Add(new Vector2(cx + layout.preferredWidth * rectTransform.pivot.x, cy - layout.preferredHeight * rectTransform.pivot.y));
			cy -= Mathf.RoundToInt(layout.preferredHeight);
		}

		// Item template sizes are cached here for the overlap tests in FillRecommendGems and
		// FillGems, even when no recommended gem exists.
		layout = mOrigeHaveGemGo.GetComponent<LayoutElement>();
		rectTransform = mOrigeHaveGemGo.GetComponent<RectTransform>();
		mOrigHaveGemItemWidth = Mathf.RoundToInt(layout.preferredWidth);
		mOrigHaveGemItemHeight = Mathf.RoundToInt(layout.preferredHeight);

		layout = mOrigeNoHaveGemGo.GetComponent<LayoutElement>();
		rectTransform = mOrigeNoHaveGemGo.GetComponent<RectTransform>();
		mOrigNoHaveGemItemWidth = Mathf.RoundToInt(layout.preferredWidth);
		mOrigNoHaveGemItemHeight = Mathf.RoundToInt(layout.preferredHeight);

		if (mRecommendGem != null)
		{
			cx = 0;
			mScrollVirtualView.Add(new Vector2(cx + layout.preferredWidth * rectTransform.pivot.x, cy - layout.preferredHeight * rectTransform.pivot.y));
			cx += mOrigNoHaveGemItemWidth;
			cy -= mOrigNoHaveGemItemHeight;
		}

		verticalContent = FindElementGo(scrollRect.gameObject, "VerticalContent/ImgLockBG");
		if (verticalContent)
		{
			layout = verticalContent.GetComponent<LayoutElement>();
			rectTransform = verticalContent.GetComponent<RectTransform>();
		}
		else
		{
			return;
		}

		cx = 0;
		mScrollVirtualView.Add(new Vector2(cx + layout.preferredWidth * rectTransform.pivot.x, cy - layout.preferredHeight * rectTransform.pivot.y));
		cy -= Mathf.RoundToInt(layout.preferredHeight);

		layout = mOrigeNoHaveGemGo.GetComponent<LayoutElement>();
		rectTransform = mOrigeNoHaveGemGo.GetComponent<RectTransform>();
		// Two gems per row: the loop body also advances i, so 5 gems give slots for i = 0,1 / 2,3
		// / 4 in three rows, and cy drops by one item height per row.
		for (int i = 0; i < mGems.Count; ++i)
		{
			cx = 0;
			mScrollVirtualView.Add(new Vector2(cx + layout.preferredWidth * rectTransform.pivot.x, cy - layout.preferredHeight * rectTransform.pivot.y));
			cx += mOrigHaveGemItemWidth;
			if (++i < mGems.Count)
			{
				mScrollVirtualView.Add(new Vector2(cx + layout.preferredWidth * rectTransform.pivot.x, cy - layout.preferredHeight * rectTransform.pivot.y));
			}
			cy -= mOrigHaveGemItemHeight;
		}

		// Content height is set to the total laid-out height (-cy) so the ScrollRect scrolls over
		// every virtual slot.
		verticalContent = FindElementGo(scrollRect.gameObject, "VerticalContent");
		if (verticalContent)
		{
			rectTransform = verticalContent.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, -cy);
		}

		// The viewport rect and mPointScale are taken once here; later overlap tests assume the
		// scroll view does not move or resize.
		rectTransform = scrollRect.GetComponent<RectTransform>();
		mScrollViewRect = GetWorldRect(rectTransform);
		mPointScale = mScrollViewRect.width / rectTransform.sizeDelta.x;
	}

	/// <summary>
	/// Corners 0 and 2 of GetWorldCorners are bottom-left and top-right, giving the rect's origin
	/// and size.
	/// </summary>
	Rect GetWorldRect(RectTransform rtTrans)
	{
		rtTrans.GetWorldCorners(mWorldCorners);
		return new Rect(mWorldCorners[0].x, mWorldCorners[0].y, mWorldCorners[2].x - mWorldCorners[0].x, mWorldCorners[2].y - mWorldCorners[0].y);
	}

	/// <summary>
	/// Maps a local centre point in the parent's space to world space and builds a rect of the item
	/// size scaled by mPointScale, centred on that point.
	/// </summary>
	Rect GetWorldRect(Transform parentTrans, int cx, int cy, int w, int h)
	{
		Vector3 center = parentTrans.localToWorldMatrix.MultiplyPoint(new Vector3(cx, cy, 0));
		Vector2 center2D = new Vector2(center.x, center.y);
		Vector2 size = new Vector2(w * mPointScale, h * mPointScale);

		return new Rect(center2D - size / 2, size);
	}

	/// <summary>
	/// Positions the recommended-section background at slot 0, then shows or recycles the single
	/// recommended item at slot 1. The item object is named after the gem ID, which lets it be
	/// found again on later scrolls.
	/// </summary>
	void FillRecommendGems()
	{
		var goRecommend = FindElementGo(mGrpGrid, "ImgUnlockBG");
		RectTransform grpRecommendRectTransform = goRecommend.GetComponent<RectTransform>();

		int virtualIndex = 0;
		// Runs even when there is no recommended gem; slot 0 then belongs to ImgLockBG, but this
		// background is hidden just below.
		grpRecommendRectTransform.anchoredPosition = mScrollVirtualView[virtualIndex++];

		if (mRecommendGem == null)
		{
			VisibleGO(goRecommend, false);
			return;
		}

		var rect = GetWorldRect(grpRecommendRectTransform);
		VisibleGO(goRecommend, mScrollViewRect.Overlaps(rect));

		GameObject go = null;
		string itemGoName = string.Empty;
		if (mRecommendGem != null)
		{
			rect = GetWorldRect(mRecommendListGo.transform, Mathf.RoundToInt(mScrollVirtualView[virtualIndex].x), Mathf.RoundToInt(mScrollVirtualView[virtualIndex].y), mOrigNoHaveGemItemWidth, mOrigNoHaveGemItemHeight);
			var gem = mRecommendGem;
			itemGoName = "treasure" + gem.ID;
			// Off-screen: the existing item, if any, is returned to the pool matching its template
			// type.
			if (!mScrollViewRect.Overlaps(rect))
			{
				go = FindElementGo(mRecommendListGo, itemGoName);
				if (go)
				{
					if (gem.Level == -1)
					{
						PushNoHaveGo(go);
					}
					else
					{
						PushHaveGo(go);
					}
				}

				++virtualIndex;
				return;
			}
			else
			{
				go = FindElementGo(mRecommendListGo, itemGoName);
				if (go == null)
				{
					if (gem.Level == -1)
					{
						go = PopNoHaveGo();
					}
					else
					{
						go = PopHaveGo();
					}
					
					go.name = itemGoName;
					go.transform.SetParent(mRecommendListGo.transform);
					go.transform.localScale = mOrigeNoHaveGemGo.transform.localScale;

					grpRecommendRectTransform = go.GetComponent<RectTransform>();
					grpRecommendRectTransform.anchoredPosition = mScrollVirtualView[virtualIndex];
					ActiveGo(go);

					if (gem.Level == -1)
					{
						FillNoHaveGemItem(go,gem);
					}
					else
					{
						FillHaveGemItem(go, gem);
					}
				}
				else
				{
					grpRecommendRectTransform = go.GetComponent<RectTransform>();
					grpRecommendRectTransform.anchoredPosition = mScrollVirtualView[virtualIndex];

					if (gem.Level == -1)
					{
						FillNoHaveGemItem(go,gem);
					}
					else
					{
						FillHaveGemItem(go, gem);
					}
				}

				++virtualIndex;
			}
		}
	}

	/// <summary>
	/// Fills a no-have (LockItem) row: name, icon, frame, relation badge, power, power change
	/// against the current gem, fragment pieces and the way button.
	/// </summary>
	void FillNoHaveGemItem(GameObject itemGo, GemItem gem)
	{
		var prefab = FindElementGo(itemGo, "GrpRecommend");
		ActiveGo(prefab);

		Text lblName = this.FindElement<Text>(prefab, "ImgBG/LblName");
		UIUtility.FillGemName(gem, lblName);

		Image icon = this.FindElement<Image>(prefab, "ImgEquipment");
		UIUtility.FillIcon(gem, icon);

		icon = this.FindElement<Image>(prefab, "ImgEquipment/ImgFrame");
		UIUtility.FillFrame(gem, icon);

		var lblNumberLevel = FindElementGo(prefab, "ImgEquipment/LblNumberLevel");
		DisActiveGo(lblNumberLevel);

		var imgCorner = FindElementGo(prefab, "ImgEquipment/ImgCorner");
		if (CheckGemRelation(gem))
		{
			ActiveGo(imgCorner);
		}
		else
		{
			DisActiveGo(imgCorner);
		}

		lblName = this.FindElement<Text>(prefab, "LblFight");
		FillText(lblName, gem.FightPower.ToString());

		// Power change is measured by equipping this gem on the actor, reading CompareCombatPower
		// and then re-equipping mCurGem, so the actor ends as it began. Example: 1000 before and
		// 1200 after gives +200 in green; zero or less is shown in red.
		int prePower = mCurActor.CompareCombatPower;
		var txtChange = this.FindElement<Text>(prefab, "Change");
		mCurActor.DropGem();
		mCurActor.EquipGem(gem);
		mCurActor.DataDirty = true;
		var nextPower = mCurActor.CompareCombatPower;
		var delta = nextPower - prePower;
		mCurActor.DropGem();
		mCurActor.EquipGem(mCurGem);
		mCurActor.DataDirty = true;
		if (delta > 0)
		{
			FillText(txtChange, string.Format("<color={0}>{1}</color>", "#a8ee39", delta));
		}
		else
		{
			FillText(txtChange, string.Format("<color={0}>{1}</color>", "#f43e35", delta));
		}

		if (txtChange != null)
		{
			ActiveGo(txtChange.gameObject);
		}

		var img = this.FindElement<Image>(itemGo, "BtnWay");
		lblName = this.FindElement<Text>(itemGo, "BtnWay/Text");

		var iconBtn = this.FindElement<Button>(prefab, "ImgEquipment");
		RemoveAllButtonListeners(iconBtn);
		AddButtonEventListener(iconBtn, OnBtnGemItemInfo, gem);

		// Up to six pieces are shown. Each fragment's Pos is 1-based, so Pos 3 lights Piece2. With
		// six or more, the button shows the compose label; with fewer, the path label; with none,
		// the label is left as is.
		var vFragments = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetFragment(gem.ID);
		GameObject[] goPiece = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			goPiece[i] = FindElementGo(prefab, "GrpPiece/Piece" + i);
			DisActiveGo(goPiece[i]);
			var image = this.FindElement<Image>(prefab, "GrpPieceBG/Piece" + i);
			UIUtility.FillGreyMaterial(image);
		}

		if (vFragments != null)
		{
			for (int i = 0; i < vFragments.Count; i++)
			{
				ActiveGo(goPiece[vFragments[i].Pos-1]);
			}

			if(vFragments.Count>=6)
			{
				FillText(lblName, KeywordsMgr.T("MSG_GEM_COMPOSE"));
				FillImage(img, "res/atlas_newcommon", "btn_yellow");
			}
			else
			{
				FillText(lblName, KeywordsMgr.T("MSG_INVENTORY_PATH"));
				FillImage(img, "res/atlas_newcommon", "btn_normal");
			}
		}

		var wayBtn = this.FindElement<Button>(itemGo, "BtnWay");
		RemoveAllButtonListeners(wayBtn);
		AddButtonEventListener(wayBtn, OnClickBtnWay, gem);
	}

	/// <summary>
	/// Recycles or fills one item per gem, starting at slot 1, or at slot 3 when a recommended gem
	/// takes slots 0 to 2. Items are named by list index, so a name stays tied to a position, not
	/// to a gem.
	/// </summary>
	void FillGems()
	{
		if (mOrigeHaveGemGo == null)
		{
			return ;
		}

		var goBackground = FindElementGo(mGrpGrid, "ImgLockBG");
		RectTransform grpAllRectTransform = goBackground.GetComponent<RectTransform>();

		GameObject go = null;
		int virtualIndex = 0;
		if (mRecommendGem != null)
		{
			virtualIndex = 2;
		}

		grpAllRectTransform.anchoredPosition = mScrollVirtualView[virtualIndex++];

		if (mGems==null||mGems.Count <= 0)
		{
			VisibleGO(goBackground, false);
			return;
		}

		var rect = GetWorldRect(grpAllRectTransform);
		VisibleGO(goBackground, mScrollViewRect.Overlaps(rect));

		for (int i = 0; i < mGems.Count; ++i)
		{
			rect = GetWorldRect(mNoWearListGo.transform, Mathf.RoundToInt(mScrollVirtualView[virtualIndex].x), Mathf.RoundToInt(mScrollVirtualView[virtualIndex].y), mOrigHaveGemItemWidth, mOrigHaveGemItemHeight);
			var gem = mGems[i];
			string itemGoName = "treasure" + i;
			if (!mScrollViewRect.Overlaps(rect))
			{
				go = FindElementGo(mNoWearListGo,  itemGoName);
				if (go)
				{
					PushHaveGo(go);
				}

				++virtualIndex;
				continue;
			}
			else
			{
				go = FindElementGo(mNoWearListGo, itemGoName);
				if (go == null)
				{
					go = PopHaveGo();
					go.name = itemGoName;
					go.transform.SetParent(mNoWearListGo.transform);
					go.transform.localScale = mOrigeHaveGemGo.transform.localScale;
					
					grpAllRectTransform = go.GetComponent<RectTransform>();
					grpAllRectTransform.anchoredPosition = mScrollVirtualView[virtualIndex];
					ActiveGo(go);
					FillHaveGemItem(go,gem);
				}
				else
				{
					grpAllRectTransform = go.GetComponent<RectTransform>();
					grpAllRectTransform.anchoredPosition = mScrollVirtualView[virtualIndex];
					FillHaveGemItem(go, gem);
				}

				++virtualIndex;
			}
		}

		// Re-equips each team actor's gem captured at init, by index; this needs mTeamActors to be
		// set and as long as mTeamWearGems.
		for (int i = 0; i < mTeamActors.Length; i++)
		{
			mTeamActors[i].EquipGem(mTeamWearGems[i]);
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventName.TreasureListShow,0));
	}
	
	/// <summary>
	/// Same steps as FillNoHaveGemItem, but for the UnlockItem template and with no fragments;
	/// clicking the row selects the gem through OnClickGem.
	/// </summary>
	void FillHaveGemItem(GameObject itemGo, GemItem gem)
	{
		var prefab = FindElementGo(itemGo, "GrpEquip");
		ActiveGo(prefab);

		Text lblName = this.FindElement<Text>(prefab, "ImgBG/LblName");
		UIUtility.FillGemName(gem, lblName);

		Image icon = this.FindElement<Image>(prefab, "ImgEquipment");
		UIUtility.FillIcon(gem, icon);

		icon = this.FindElement<Image>(prefab, "ImgEquipment/ImgFrame");
		UIUtility.FillFrame(gem, icon);

		var lblNumberLevel = FindElementGo(prefab, "ImgEquipment/LblNumberLevel");
		DisActiveGo(lblNumberLevel);

		var imgCorner = FindElementGo(prefab, "ImgEquipment/ImgCorner");
		if (CheckGemRelation(gem))
		{
			ActiveGo(imgCorner);
		}
		else
		{
			DisActiveGo(imgCorner);
		}

		lblName = this.FindElement<Text>(prefab, "LblFight");
		FillText(lblName, gem.FightPower.ToString());

		// The same equip, measure and restore sequence as the no-have row, so the displayed delta
		// compares this gem against mCurGem.
		int prePower = mCurActor.CompareCombatPower;
		var txtChange = this.FindElement<Text>(prefab, "Change");
		mCurActor.DropGem();
		mCurActor.EquipGem(gem);
		mCurActor.DataDirty = true;
		var nextPower = mCurActor.CompareCombatPower;
		var delta = nextPower - prePower;
		mCurActor.DropGem();
		mCurActor.EquipGem(mCurGem);
		mCurActor.DataDirty = true;
		if (delta > 0)
		{
			FillText(txtChange, string.Format("<color={0}>{1}</color>", "#a8ee39", delta));
		}
		else
		{
			FillText(txtChange, string.Format("<color={0}>{1}</color>", "#f43e35", delta));
		}

		if (txtChange != null)
		{
			ActiveGo(txtChange.gameObject);
		}

		Button btnTreasure = this.FindElement<Button>(itemGo, "GrpEquip");
		RemoveAllButtonListeners(btnTreasure);
		AddButtonEventListener(btnTreasure, OnClickGem,gem);
	}
	
	/// <summary>
	/// Pooled objects come back inactive and unparented; callers rename, reparent, rescale and
	/// activate them.
	/// </summary>
	GameObject PopHaveGo()
	{
		if (mHaveGoPool.Count > 0)
		{
			var poolGo = mHaveGoPool.Dequeue();
			return poolGo;
		}

		GameObject go = UnityEngine.GameObject.Instantiate(mOrigeHaveGemGo) as GameObject;
		return go;
	}

	void PushHaveGo(GameObject go)
	{
		go.transform.SetParent(null);
		go.SetActive(false);
		mHaveGoPool.Enqueue(go);
	}

	GameObject PopNoHaveGo()
	{
		if (mNoHaveGoPool.Count > 0)
		{
			var poolGo = mNoHaveGoPool.Dequeue();
			return poolGo;
		}

		GameObject go = UnityEngine.GameObject.Instantiate(mOrigeNoHaveGemGo) as GameObject;
		return go;
	}

	void PushNoHaveGo(GameObject go)
	{
		go.transform.SetParent(null);
		go.SetActive(false);
		mNoHaveGoPool.Enqueue(go);
	}

	#endregion

	/// <summary>
	/// A gem worn by another fellow needs confirmation first, and its ID is kept in gemid for
	/// OnCommitChange. An unworn gem is switched at once. A zero return starts the loading popup,
	/// which OnGemChangeEvt clears.
	/// </summary>
	void OnClickGem(object param)
	{
		if(mIsChoose) return;
		
		var item = param as GemItem;
		gemid = item.GemID;
		mChooseGem = item;
		if (item.WearFellow!=0)
		{
			var actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(item.WearFellow);
			if (actor!=null)
			{
				UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("MSG_GEM_CHANGE_GEM"),string.Format("<color={0}>{1}</color>",EnumInfo.FontColorInfo.ColorQualitiy[PlayerActorUtil.GetQualityRank(actor.Quality)-1],actor.Name)),KeywordsMgr.T("BTN_OK"),KeywordsMgr.T("BTN_CANCEL"),OnCommitChange,true,-1,-1);
			}
		}
		else
		{
			mIsChoose = true;
			int Result = GameMgr.Instance.LocalPlayerInfo.FightTeamData.SwitchActorGem(mActorId, item.GemID, mPrevGemId);
			if(Result==0)
			{
				mLoadIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
			}
		}
	}

	/// <summary>
	/// Data 0 means success: the page closes, and if the chosen gem is one of the actor's relation
	/// items the relation activation page opens. Any other value clears mIsChoose so the user can
	/// pick again, and the code is passed to the server-error handler.
	/// </summary>
	void OnGemChangeEvt(CoreEvent evt)
	{
		if(mLoadIndexFightTeamData > 0)
			UIManager.Instance.CleanAnimLoading(mLoadIndexFightTeamData);
			
		if ((int)evt.Data == 0)
		{
			var fightData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
			var prefab = fightData.CurrentActiveTeamPrefab;
			if (prefab == null)
			{
				prefab = fightData.FightTeamPrefabs[0];
			}

			if(prefab == null )
			{
				OnClickClose();
				return;
			}

			OnClickClose();

			var relations = mCurActor.FellowRelation.CurRelationItems;	
			for (int i = 0; i < relations.Count; i++)
			{
				if (relations[i].RelationItemID == mChooseGem.ID)
				{
					JSONObject data = new JSONObject();
					data.AddField("overlap", true);
					data.AddField("relationItemID", mChooseGem.ID);
					data.AddField("fellowID", mActorId);
					UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RELATION_ACTIVE, data);
					return;
				}
			}
		}
		else
		{
			mIsChoose = false;
			UIManager.Instance.DealServerErrorMessage((int)evt.Data);
		}
	}

	void OnCommitChange(int btn)
	{
		if(btn == UIDialogPage.BUTTON_OK)
		{
			mIsChoose = true;
			int Result = GameMgr.Instance.LocalPlayerInfo.FightTeamData.SwitchActorGem(mActorId, gemid, mPrevGemId);
			if(Result==0)
			{
				mLoadIndexFightTeamData = UIManager.Instance.PopupAnimLoading();
			}
		}
	}

	#region OnClick
	void OnClickClose()
	{
		Close(null);
	}

	/// <summary>
	/// Six or more fragments open the fragment-snatch page keyed "id"; otherwise the material path
	/// page keyed "ID".
	/// </summary>
	void OnClickBtnWay(Button btn, object param)
	{
		var item = param as GemItem;
		if(item==null) return;
		
		var vFragments = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetFragment(item.ID);
		if(vFragments!=null && vFragments.Count>=6)
		{
			JSONObject data = new JSONObject();
			data.AddField("id", item.ID);
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SNATCH_FRAGMENT, data);
		}
		else
		{
			JSONObject data = new JSONObject();
			data.AddField("ID", item.ID);
			UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, data);
		}
	}


	/// <summary>
	/// Bound on the item icon with a GemItem as the parameter, which is read here as a VirtualItem
	/// to show its detail popup at the button.
	/// </summary>
	private void OnBtnGemItemInfo(Button btn, object param)
	{
		var item = param as VirtualItem;
		UIMessage.Instance.ShowDetailInfo(item, btn.GetComponent<RectTransform>(), 1.0f);
	}
	#endregion
}
