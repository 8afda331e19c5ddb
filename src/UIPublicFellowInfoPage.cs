/*
 * Shows a detail page for one fellow. InitOpenParam reads the requested ID and display flags from
 * the open parameters and builds a list of fellows to browse. InitializePage then picks the actor
 * to show, wires the buttons and finds its position in that list. FillContent draws the right side
 * (stats, skills, story, relations) and the left side (portrait, camp, position, soul progress).
 * The arrow buttons move mIndex through mPlayers, replace mCurActor and redraw both sides and the
 * exclusive equipment. mCurActor is shared by every fill method and click handler, so it must be
 * set before FillContent runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIPublicFellowInfoPage : UIBasePage
{
	/// <summary>
	/// The local player's fellow inventory; it tells owned fellows apart from ones that are not
	/// owned.
	/// </summary>
	private FellowData mFellowData;
	/// <summary>
	/// The browsable list behind the arrows, in the order left after mFellowData.Sort(), minus
	/// fellows whose role table Life is negative.
	/// </summary>
	private List<PlayerActor> mPlayers;
	/// <summary>
	/// The fellow currently drawn; InitializePage sets it first and the arrow handlers replace it.
	/// </summary>
	private HeroPlayerActor mCurActor;
	private GameObject mGrpAttribute;
	private GameObject mGrpAttributeDetail;
	/// <summary>
	/// The fellow ID passed in the open parameters; it stays the same while the arrows change
	/// mCurActor.
	/// </summary>
	private int mFellowID;
	/// <summary>
	/// Position of mCurActor in mPlayers; it stays at 0 if the requested ID is not in the list.
	/// </summary>
	private int mIndex;

	private Material mGreyMaterial;
	/// <summary>
	/// The arrow image's original material, kept so the arrows can be set back to it.
	/// </summary>
	private Material mMaterial;

	private GameObject mGoArrow;
	private Image mLeftArrow;
	private Image mRightArrow;

	private GameObject mArrowLeft;
	private GameObject mArrowRight;
	private bool mIsShowArrow = true;
	private bool mIsHideFind = false;
	/// <summary>
	/// Rich-text colour for relation lines that are in effect.
	/// </summary>
	private string mActivatedColor = "#2A1B04";
	/// <summary>
	/// Rich-text colour for relation lines that are not yet in effect.
	/// </summary>
	private string mNotActivatedColor = "#9b6a3f";

	public UIPublicFellowInfoPage()
	{
	}

	public static UIBasePage Creator()
	{
		UIPublicFellowInfoPage page = UIManager.Instance.gameObject.AddComponent<UIPublicFellowInfoPage>();
		page.PageID = UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO;
		page.IsLoadFromResource = false;
		page.IsTop = true;
		// Resident pages are not disposed automatically on close; all other pages are.
		page.IsAutoDispose = !page.IsResidentPage;
		page.IsShow3DBackground = false;
		page.PageAnimInType = UIDefine.PageAnimType.FromLeftAndRight;
		page.PageAnimOutType = UIDefine.PageAnimType.ToSide;
		page.StrAssetBundle = new[] { "ui/commprefab:PublicFellowInfoUIPage" };

		return page;
	}

	public override void InitOpenParam()
	{
		base.InitOpenParam();
		// Each of the three checks guards against a null OpenPara; for hideArrow and hideFindWay
		// only the key's presence matters, not its value.
		if (OpenPara != null && OpenPara.HasField("ID"))
			mFellowID = (int)OpenPara.GetField("ID").n;
		if (OpenPara != null && OpenPara.HasField("hideArrow"))
			mIsShowArrow = false;
		if (OpenPara != null && OpenPara.HasField("hideFindWay"))
			mIsHideFind = true;
		// The inventory is sorted before the list is taken, so that order decides which fellows
		// the arrows step through.
		mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
		mFellowData.Sort();
		mPlayers = mFellowData.GetAllFellowNotHave(0);
		// Filtering is done on a copy, so this code does not change the list GetAllFellowNotHave
		// returned.
		List<PlayerActor> tempTargets = new List<PlayerActor>(mPlayers);
		tempTargets.RemoveAll(a => { return DataTableMgr.Instance.GetRoleTable(a.ID).Life < 0; });
		mPlayers = tempTargets;
	}

	public override void InitializePage()
	{
		base.InitializePage();
		// Prefers the owned instance, so the owned fellow's own data is shown.
		mCurActor = (HeroPlayerActor)mFellowData.GetFellow(mFellowID);
		// If the fellow is not owned, or the caller hid the arrows, a new actor is built from the
		// ID alone. If it is owned and arrows were allowed, the arrows are switched off instead,
		// so browsing is only offered for a fellow found outside the inventory.
		if (mCurActor == null || !mIsShowArrow)
		{
			mCurActor = (HeroPlayerActor)PlayerActor.CreatePlayerActor(mFellowID);
		}
		else
		{
			mIsShowArrow = false;
		}
		GameObject content = FindElementGo("PublicFellowInfoUIPage/ImgFrame");
		GameObject right = FindElementGo(content, "GrpRight/Mask/List");

		mGrpAttribute = FindElementGo(right, "GrpAttribute");

		mGrpAttributeDetail = FindElementGo(right, "GrpAttributeDetail");

		List<int> exclusives = mCurActor.ExclusiveEquip;
		GameObject goSuit = FindElementGo(right, "GrpSuit");
		if (exclusives == null || exclusives.Count <= 0)
			DisActiveGo(goSuit);
		else
		{
			ActiveGo(goSuit);
			// The suit has six fixed slots: Equipment0..Equipment5. Slots beyond the exclusive
			// count are hidden; for example, 2 exclusives show slots 0 and 1 and hide 2 to 5.
			for (int i = 0; i < 6; i++)
			{
				GameObject goItem = FindElementGo(goSuit, "Equipment/Equipment" + i);
				if (i >= exclusives.Count)
					DisActiveGo(goItem);
				else
				{
					ActiveGo(goItem);

					int itemid = exclusives[i];

					Button btnEquip = this.FindElement<Button>(goSuit, "Equipment/Equipment" + i);
					// Clearing listeners first stops a slot that was filled before from firing
					// several handlers or an old item ID.
					RemoveAllButtonListeners(btnEquip);
					AddButtonEventListener(btnEquip, OnClickEquip, itemid);

					Image ImgEquipment = this.FindElement<Image>(goItem, "ImgEquipment");
					UIUtility.FillIcon(exclusives[i], ImgEquipment);

					Image ImgFrame = this.FindElement<Image>(goItem, "ImgFrame");
					UIUtility.FillFrameByID(exclusives[i], ImgFrame);
					// Owned equipment clears the material to show full colour; equipment not owned
					// is drawn grey.
					if (GameMgr.Instance.LocalPlayerInfo.Equip.HaveEquip(exclusives[i]))
					{
						ImgEquipment.material = null;
						ImgFrame.material = null;
					}
					else
					{
						UIUtility.FillGreyMaterial(ImgEquipment);
						UIUtility.FillGreyMaterial(ImgFrame);
					}
				}
			}
		}

		// Both the summary and detail attribute groups have their own info button, and both toggle
		// between the two groups.
		Button btnInfo = this.FindElement<Button>(mGrpAttribute, "GrpTitle/BtnInfo");
		AddButtonEventListener(btnInfo, OnClickChangeGrpAttr);
		btnInfo = this.FindElement<Button>(mGrpAttributeDetail, "GrpTitle/BtnInfo");
		AddButtonEventListener(btnInfo, OnClickChangeGrpAttr);

		Button btnBack = this.FindElement<Button>(content, "BtnClose");
		AddButtonEventListener(btnBack, OnClickClose);

		Button btnWay = this.FindElement<Button>(content, "GrpLeft/BtnWay");
		AddButtonEventListener(btnWay, OnOpenPath);
		// The find-way button is hidden when the page was opened with hideFindWay.
		if (btnWay != null)
		{
			btnWay.gameObject.SetActive(!mIsHideFind);
		}
		Button btnLeft = this.FindElement<Button>(content, "Arrow/Left");
		AddButtonEventListener(btnLeft, OnClickLeft);
		Button btnRight = this.FindElement<Button>(content, "Arrow/Right");
		AddButtonEventListener(btnRight, OnClickRight);

		mGoArrow = FindElementGo(content, "Arrow");
		UIUtility.SetGameObjectActive(mGoArrow, mIsShowArrow);

		mRightArrow = this.FindElement<Image>(content, "Arrow/Right/Image");
		mLeftArrow = this.FindElement<Image>(content, "Arrow/Left/Image");
		mArrowLeft = FindElementGo(content, "Arrow/Left");
		mArrowRight = FindElementGo(content, "Arrow/Right");

		// Grey material used by FillRelation to dim relation icons that are not active.
		mGreyMaterial = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");
		mMaterial = mLeftArrow.material;
		if (mPlayers != null)
		{
			// Linear search for the requested ID; if it is not found, mIndex keeps its default of
			// 0 and the arrow state is based on the first entry.
			for (int i = 0; null != mPlayers && i < mPlayers.Count; i++)
			{
				if (mPlayers[i].ID == mFellowID)
				{
					mIndex = i;
					break;
				}
			}
		}
	}

	public override void Dispose()
	{
		// Guard so a second Dispose call does nothing.
		if (IsDisposed)
			return;
		// References are dropped before base.Dispose so the page holds no scene objects or data
		// after disposal.
		mFellowData = null;
		mPlayers = null;
		mCurActor = null;
		mGrpAttribute = null;
		mGrpAttributeDetail = null;
		mGreyMaterial = null;
		mMaterial = null;
		mGoArrow = null;
		mLeftArrow = null;
		mRightArrow = null;
		mArrowLeft = null;
		mArrowRight = null;
		base.Dispose();
	}

	public override void FillContent()
	{
		base.FillContent();
		// Show comes before the fills; both fills read mCurActor, which InitializePage has already
		// set.
		Show();
		FillRightInfo();
		FillLeftInfo();
	}

	void OnClickClose()
	{
		Close(null);
		// After closing, the message flag is reset and arrows are allowed again for the next open.
		UIMessage.Instance.BShowing = false;
		mIsShowArrow = true;
	}

	private void FillRightInfo()
	{
		GameObject content = FindElementGo("PublicFellowInfoUIPage/ImgFrame/GrpRight/Mask/List");

		GameObject grpTraitKind = FindElementGo(content, "GrpTrait/GrpKind");
		Image ImgKind = this.FindElement<Image>(grpTraitKind, "GrpKind/Image");
		UIUtility.FillFellowMainType(mCurActor, ImgKind);
		Text LblTrait = this.FindElement<Text>(grpTraitKind, "GrpName/Text");
		FillText(LblTrait, mCurActor.SpesialDes);

		GameObject grpStyle = FindElementGo(mGrpAttribute, "GrpStyle");
		ImgKind = this.FindElement<Image>(grpStyle, "Item0/Level");
		// The four Item slots show, in order, the power, viability, control and assist level
		// icons.
		UIUtility.FillFellowAbilityLevelIcon(mCurActor.PowerLevel, ImgKind);
		ImgKind = this.FindElement<Image>(grpStyle, "Item1/Level");
		UIUtility.FillFellowAbilityLevelIcon(mCurActor.ViabilityLevel, ImgKind);
		ImgKind = this.FindElement<Image>(grpStyle, "Item2/Level");
		UIUtility.FillFellowAbilityLevelIcon(mCurActor.ControlLevel, ImgKind);
		ImgKind = this.FindElement<Image>(grpStyle, "Item3/Level");
		UIUtility.FillFellowAbilityLevelIcon(mCurActor.AssistLevel, ImgKind);

		//一级属性详细
		GameObject goDetailRightAttr = FindElementGo(mGrpAttributeDetail, "Right");
		// One row per child of Right; row i shows attribute type i + 4, so Item0 shows type 4 and
		// Item2 shows type 6.
		for (int i = 0; i < goDetailRightAttr.transform.childCount; i++)
		{
			int attrType = i + 4;
			GameObject goDetailChild = FindElementGo(goDetailRightAttr, "Item" + i);
			Text LblAttrKind = this.FindElement<Text>(goDetailChild, "LblName");
			FillText(LblAttrKind, PlayerActorUtil.GetAttrName(attrType));
			LblAttrKind = this.FindElement<Text>(goDetailChild, "LblValue");
			FillText(LblAttrKind, (int)mCurActor.GetAttr(attrType));
		}

		GameObject grpSkill = FindElementGo(content, "GrpSkill");
		int sIdx = 0;
		// Loop index i maps to skill slot sIdx: i = 0 gives sIdx 3 (object SSkill/Skill0), and i =
		// 1..3 give sIdx 0..2 (objects List/Skill1..Skill3).
		for (int i = 0; i < 4; i++)
		{
			if (i == 0)
				sIdx = 3;
			else
				sIdx = i - 1;
			GameObject goSkill;
			if (sIdx == 3)
				goSkill = FindElementGo(grpSkill, "SSkill/Skill" + i);
			else
				goSkill = FindElementGo(grpSkill, "List/Skill" + i);

			// The slot-3 container is always hidden; only skills 0 to 2 are shown with icon and
			// level.
			if (sIdx == 3)
			{
				if (goSkill)
					DisActiveGo(goSkill.transform.parent.gameObject);
			}
			else
			{
				if (goSkill)
					ActiveGo(goSkill.transform.parent.gameObject);
				BaseSkill skill = mCurActor.GetSkill(sIdx);
				if (skill != null)
				{
					Image ImgIcon = this.FindElement<Image>(goSkill, "GrpSkill/ImgMask/ImgSkill");
					UIUtility.FillSkill(skill, ImgIcon);

					Text lblLvl = this.FindElement<Text>(goSkill, "GrpSkill/LblLv");
					// Level 0 or below shows the localized locked text in place of a level.
					if (skill.Level > 0)
						FillText(lblLvl, "Lv." + skill.Level);
					else
						FillText(lblLvl, KeywordsMgr.T("NOTICE_LOCK_INFO"));
				}
			}

			// Each skill button, hidden ones included, gets a fresh listener that carries the slot
			// index and its object for OnClickSkill.
			Button btnSkill = this.FindElement<Button>(goSkill, "GrpSkill");
			object[] param = new object[] { sIdx, goSkill };
			RemoveAllButtonListeners(btnSkill);
			AddButtonEventListener(btnSkill, OnClickSkill, param);
		}

		Text lblStory = this.FindElement<Text>(content, "GrpStory/GrpStory/LblStory");
		FillText(lblStory, mCurActor.Description);

		//关系
		GameObject goRelation = FindElementGo(content, "GrpRelation");
		List<RelationItem> relations = mCurActor.FellowRelation.CurRelationItems;
		// With no relations the whole relation group is hidden.
		if (relations.Count > 0)
		{
			GameObject goContainer = FindElementGo(goRelation, "GrpKind");
			GameObject goTemp = FindElementGo(goContainer, "Item0");
			GameObject efxGo = FindElementGo(goTemp, "GrpName/EFX_jibansaoguang_prefab");
			// Sets the sorting order of Item0's effect from the page's SortingOrder. Items cloned
			// from Item0 in the loop below copy that object, so clones made after this line start
			// from the same effect setup.
			EffectUtility.Instance.SetEffectSortingOrder(efxGo, SortingOrder, 1);
			for (int i = 0; i < relations.Count; i++)
			{
				GameObject itemGo = FindElementGo(goContainer, "Item" + i);
				// Existing ItemN children are reused; missing ones are cloned from Item0 and named
				// ItemN so later lookups by name find them.
				if (itemGo == null)
				{
					itemGo = Instantiate(goTemp);
					itemGo.transform.SetParent(goContainer.transform);
					itemGo.transform.localScale = Vector3.one;
					itemGo.name = "Item" + i;
				}
				RelationItem relation = relations[i];
				FillRelation(itemGo, relation);
			}

			// Hides leftover children from an earlier, longer relation list. For example, 2
			// relations and 4 children hide Item2 and Item3.
			for (int i = goContainer.transform.childCount, j = relations.Count; j < i; j++)
			{
				GameObject goItem = FindElementGo(goContainer, "Item" + j);
				if (goItem != null)
					DisActiveGo(goItem);
			}

			ActiveGo(goRelation);
		}
		else
		{
			DisActiveGo(goRelation);
		}

		GameObject goUpgradeRightPanel = FindElementGo(content, "Grp11");
		// The Grp11 panel is always hidden on this page.
		DisActiveGo(goUpgradeRightPanel);
	}

	private void FillLeftInfo()
	{
		GameObject content = FindElementGo("PublicFellowInfoUIPage/ImgFrame/GrpLeft");

		Image ImgSAB = this.FindElement<Image>(content, "SAB");
		UIUtility.FillFellowMark(mCurActor, ImgSAB);

		Image ImgKind = this.FindElement<Image>(content, "ImgKind1");
		UIUtility.FillFellowMainCamp(mCurActor, ImgKind);

		Text LblKind = this.FindElement<Text>(content, "ImgKind1/LblKind");
		UIUtility.FillFellowMainCampText(mCurActor, LblKind);

		ImgKind = this.FindElement<Image>(content, "ImgKind2");
		UIUtility.FillFellowPosition(mCurActor, ImgKind);

		LblKind = this.FindElement<Text>(content, "ImgKind2/LblKind");
		UIUtility.FillFellowPositionText(mCurActor, LblKind);

		Image ImgHeroPaint = this.FindElement<Image>(content, "HeroPaint");
		RectTransform heroPaint = this.FindElement<RectTransform>(content, "HeroPaint");

		// These two fellow IDs are drawn at scale 1; every other portrait is enlarged by 10%.
		if(mCurActor.ID == 9017 ||mCurActor.ID == 9024)
		{
			heroPaint.localScale = Vector3.one;
		}
		else
		{
			heroPaint.localScale = new UnityEngine.Vector3(1.1f, 1.1f, 1);
		}

		UIUtility.FillGetFellowScrollPaintByFellow(ImgHeroPaint, mCurActor);

		Text LblHeroName = this.FindElement<Text>(content, "Name");
		UIUtility.FillFellowName(mCurActor, LblHeroName);

		Slider Slider = this.FindElement<Slider>(content, "SliderFellowStone");
		Text LblStone = this.FindElement<Text>(content, "SliderFellowStone/Amount");
		if (Slider != null)
		{
			// A fellow that is not owned shows progress toward unlocking: Soul / SoulToFellow, so
			// 30 of 60 gives 0.5 and "30/60".
			if (mFellowData.GetFellow(mCurActor.ID) == null)
			{
				Slider.value = (float)mCurActor.Soul / mCurActor.SoulToFellow;
				FillText(LblStone, mCurActor.Soul + "/" + mCurActor.SoulToFellow);
			}
			else
			{
				// For an owned fellow the lookup uses mFellowID, the ID the page was opened with,
				// not mCurActor.ID.
				HeroPlayerActor acTmp = (HeroPlayerActor)mFellowData.GetFellow(mFellowID);
				if (null == acTmp)
					acTmp = (HeroPlayerActor)PlayerActor.CreatePlayerActor(mFellowID);

				// SoulMax of -1 fills the bar and shows a localized keyword in place of a maximum.
				if (acTmp.SoulMax == -1)
				{
					Slider.value = 1f;
					FillText(LblStone, acTmp.Soul + "/" + KeywordsMgr.T("MSG_SHOP_STAR_MAX"));
				}
				else
				{

					Slider.value = (float)acTmp.Soul / acTmp.SoulMax;
					FillText(LblStone, acTmp.Soul + "/" + acTmp.SoulMax);
				}
			}
		}
		if (mPlayers != null)
		{
			// In the middle of the list both arrows show with the original material. At index 0
			// the left arrow is hidden, and at the last index the right arrow is hidden, so a
			// one-entry list hides both.
			if (mIndex != 0 && mIndex != mPlayers.Count - 1)
			{
				mLeftArrow.material = mMaterial;
				mRightArrow.material = mMaterial;
				ActiveGo(mArrowLeft);
				ActiveGo(mArrowRight);
			}
			else
			{
				if (mIndex == 0)
				{
					DisActiveGo(mArrowLeft);
				}
				else
				{
					ActiveGo(mArrowLeft);
				}
				if (mIndex == mPlayers.Count - 1)
				{
					DisActiveGo(mArrowRight);
				}
				else
				{
					ActiveGo(mArrowRight);
				}
			}
		}
	}

	void OnClickIcon(Button btn, object param)
	{
		VirtualItem virtualItem = (VirtualItem)param;
		// A fellow item that is not owned opens path finding for ID + 10000, the same offset
		// OnOpenPath uses, with the unlock soul count. An owned fellow opens the skin page.
		if (virtualItem.Type == (int)EItemType.FELLOW)
		{
			PlayerActor actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(virtualItem.ID);
			if (actor == null)
			{
				JSONObject jsonParam = new JSONObject();
				jsonParam.AddField("ID", virtualItem.ID + 10000);
				jsonParam.AddField("needCount", PlayerActorUtil.GetSoulToFellow(virtualItem.ID));
				jsonParam.AddField("overlap", true);
				UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, jsonParam);
			}
			else
			{
				JSONObject jsonParam = new JSONObject();
				jsonParam.AddField("fellowID", actor.ID);
				UIManager.Instance.OpenPage((int)UIConfig.UIFellowSkinPage, jsonParam);
			}
		}
		else
		{
			List<GemItem> lis = GameMgr.Instance.LocalPlayerInfo.GemMgr.AllGems;
			bool isHave = false;
			// A gem counts as owned if any entry in AllGems has a matching ID; owned gems show a
			// detail popup, and the rest open path finding.
			for (int i = 0; i < lis.Count; i++)
			{
				if (lis[i].ID == virtualItem.ID)
				{
					isHave = true;
				}
			}

			if (isHave)
			{
				UIMessage.Instance.ShowDetailInfo(virtualItem, btn.GetComponent<RectTransform>(), 1f);
			}
			else
			{
				JSONObject jsonParam = new JSONObject();
				jsonParam.AddField("ID", virtualItem.ID);
				UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, jsonParam);
			}
		}
	}

	void OnClickEquip(Button btn, object param)
	{
		// param is the boxed item ID attached when the suit slot was wired.
		int ID = (int)param;
		UIMessage.Instance.ShowDetailInfoByID(ID, btn.GetComponent<RectTransform>(), 1f);
	}

	private void FillRelation(GameObject go, RelationItem relation)
	{
		Image bar = this.FindElement<Image>(go, "GrpName");
		Text name = this.FindElement<Text>(go, "GrpName/Name");
		GameObject efxGo = FindElementGo(go, "GrpName/EFX_jibansaoguang_prefab");
		// An active relation plays the sweep effect and shows a highlighted name. Class2 relations
		// use the S bar sprite and all other classes use the A sprite.
		if (relation.IsActivated)
		{
			ActiveGo(efxGo);
			FillText(name, string.Format("<color=#f8ac18>{0}</color>", relation.Name));
			if (relation.Class == (int)Relation.FellowClass.Class2)
				FillImage(bar, "res/atlas_relation", "fellow_relationS_on");
			else
				FillImage(bar, "res/atlas_relation", "fellow_relationA_on");
		}
		else
		{
			DisActiveGo(efxGo);
			FillText(name, relation.Name);
			FillImage(bar, "res/atlas_relation", "fellow_relation_off");
		}

		GameObject goIcon = FindElementGo(go, "ItemIcon");
		GameObject goFellow = FindElementGo(go, "GrpFellow");

		Text lblUp = this.FindElement<Text>(go, "LblUp");
		Text lblDown = this.FindElement<Text>(go, "LblDown");
		VirtualItem virtual_item = VirtualItem.Creator(relation.RelationItemID);
		// A relation with a fellow shows a fellow skin; any other relation item shows an icon and
		// frame.
		if (virtual_item.Type == (int)EItemType.FELLOW)
		{
			Transform goFellowContainer = go.transform.Find("GrpFellow");
			// The text and skin are filled only if GrpFellow has a child to draw into. Either way
			// the icon is hidden and GrpFellow is shown.
			if (goFellowContainer != null && goFellowContainer.childCount > 0)
			{
				if (relation.IsActivated)
				{
					FillText(lblUp, string.Format("<color={0}>{1}</color>", mActivatedColor, KeywordsMgr.T("MSG_RELATION_CURRENT") + relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));
					// If there is no next attribute level, the lower line is cleared.
					if (relation.NextRelationAttribute != null)
						FillText(lblDown, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.NextRelationAttribute.GetConditionDes() + relation.NextRelationAttribute.GetAttributeTypeDes() + relation.NextRelationAttribute.GetAttributeAddDes()));
					else
						FillText(lblDown, "");

					// An active relation draws the owned fellow's skin, while one that is not
					// active builds a new actor from the ID.
					PlayerActor actor = mFellowData.GetFellow(relation.RelationItemID);
					UIUtility.FillFellowSkin(actor, goFellowContainer.GetChild(0).gameObject, true, true);
				}
				else
				{
					FillText(lblUp, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.UnlockDes));
					FillText(lblDown, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));

					PlayerActor actor = PlayerActor.CreatePlayerActor(relation.RelationItemID);
					UIUtility.FillFellowSkin(actor, goFellowContainer.GetChild(0).gameObject, false, false);
				}
			}

			DisActiveGo(goIcon);
			ActiveGo(goFellow);
		}
		else
		{
			Image imgIcon = this.FindElement<Image>(go, "ItemIcon");
			UIUtility.FillIcon(virtual_item, imgIcon);

			Image imgFrame = this.FindElement<Image>(go, "ItemIcon/ItemFrame");
			UIUtility.FillFrame(virtual_item, imgFrame);

			if (relation.IsActivated)
			{
				FillText(lblUp, string.Format("<color={0}>{1}</color>", mActivatedColor, relation.UnlockDes));
				FillText(lblDown, string.Format("<color={0}>{1}</color>", mActivatedColor, relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));

				if (imgIcon != null)
					imgIcon.material = null;
				if (imgFrame != null)
					imgFrame.material = null;
			}
			else
			{
				FillText(lblUp, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.UnlockDes));
				FillText(lblDown, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));
				// Icons for relations that are not active use the grey material loaded in
				// InitializePage; active ones clear the material.
				if (imgIcon != null)
					imgIcon.material = mGreyMaterial;
				if (imgFrame != null)
					imgFrame.material = mGreyMaterial;
			}

			ActiveGo(goIcon);
			DisActiveGo(goFellow);
		}

		// Activates the item itself, which covers items that the surplus loop in FillRightInfo hid
		// on an earlier fill.
		ActiveGo(go);
	}

	void OnClickSkill(object p)
	{
		object[] param = (object[])p;
		int idx = (int)param[0];
		GameObject goIcon = (GameObject)param[1];
		// Only slots 0 to 3 are accepted, matching the sIdx values that FillRightInfo attaches.
		if (idx < 0 || idx > 3)
			return;
		if (goIcon == null)
		{
			Log.e("null skillgo,index:{0}", idx);
			return;
		}
		Vector3 pos = goIcon.transform.position;
		// Looks the skill up through SkillInSeq, not through GetSkill, which the fill code uses.
		BaseSkill skill = mCurActor.SkillInSeq[idx];
		RectTransform rect = goIcon.GetComponent<RectTransform>();
		UIManager.Instance.ShowSkillInfo(skill,this,pos,rect,false);
    }

	void OnClickChangeGrpAttr()
	{
		if (mGrpAttribute == null || mGrpAttributeDetail == null)
			return;

		// Whichever group is visible now is swapped for the other, so the two groups are never
		// shown together.
		if (mGrpAttribute.activeInHierarchy)
		{
			DisActiveGo(mGrpAttribute);
			ActiveGo(mGrpAttributeDetail);
		}
		else
		{
			ActiveGo(mGrpAttribute);
			DisActiveGo(mGrpAttributeDetail);
		}
	}

	private void OnOpenPath()
	{
		int needCount = 0;
		// Not owned: the amount needed to unlock. Owned with SoulMax -1: 0. Otherwise SoulMax. The
		// request ID is the fellow ID + 10000.
		if (mFellowData.GetFellow(mCurActor.ID) == null)
		{
			needCount = mCurActor.SoulToFellow;
		}
		else
		{
			if (mCurActor.SoulMax == -1)
			{
				needCount = 0;
			}
			else
			{
				needCount = mCurActor.SoulMax;
			}
		}
		JSONObject jsonParam = new JSONObject();
		jsonParam.AddField("ID", 10000 + mCurActor.ID);
		jsonParam.AddField("needCount", needCount);
		jsonParam.AddField("overlap", true);
		UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, jsonParam);
	}

	private void OnClickLeft()
	{
		if (mPlayers != null)
		{
			// The bounds checks mean extra clicks at either end do nothing; each step refreshes
			// equipment, then the left and right sides.
			if (mIndex > 0)
			{
				--mIndex;
				mCurActor = (HeroPlayerActor)(mPlayers[mIndex]);
				InItEquip();
				FillLeftInfo();
				FillRightInfo();
			}
		}
	}

	private void OnClickRight()
	{
		if (mPlayers != null)
		{
			if (mIndex < mPlayers.Count - 1)
			{
				++mIndex;
				mCurActor = (HeroPlayerActor)(mPlayers[mIndex]);
				InItEquip();
				FillLeftInfo();
				FillRightInfo();
			}
		}
	}

	/// <summary>
	/// Repeats InitializePage's exclusive-equipment fill so that arrow navigation updates the six
	/// suit slots for the new mCurActor.
	/// </summary>
	private void InItEquip()
	{
		GameObject content = FindElementGo("PublicFellowInfoUIPage/ImgFrame");
		GameObject right = FindElementGo(content, "GrpRight/Mask/List");
		List<int> exclusives = mCurActor.ExclusiveEquip;
		GameObject goSuit = FindElementGo(right, "GrpSuit");
		if (exclusives == null || exclusives.Count <= 0)
			DisActiveGo(goSuit);
		else
		{
			ActiveGo(goSuit);
			for (int i = 0; i < 6; i++)
			{
				GameObject goItem = FindElementGo(goSuit, "Equipment/Equipment" + i);
				if (i >= exclusives.Count)
					DisActiveGo(goItem);
				else
				{
					ActiveGo(goItem);

					int itemid = exclusives[i];

					Button btnEquip = this.FindElement<Button>(goSuit, "Equipment/Equipment" + i);
					// Listeners are cleared before rewiring, so a reused slot keeps only the
					// current item's handler.
					RemoveAllButtonListeners(btnEquip);
					AddButtonEventListener(btnEquip, OnClickEquip, itemid);

					Image ImgEquipment = this.FindElement<Image>(goItem, "ImgEquipment");
					UIUtility.FillIcon(exclusives[i], ImgEquipment);

					Image ImgFrame = this.FindElement<Image>(goItem, "ImgFrame");
					UIUtility.FillFrameByID(exclusives[i], ImgFrame);
					if (GameMgr.Instance.LocalPlayerInfo.Equip.HaveEquip(exclusives[i]))
					{
						ImgEquipment.material = null;
						ImgFrame.material = null;
					}
					else
					{
						UIUtility.FillGreyMaterial(ImgEquipment);
						UIUtility.FillGreyMaterial(ImgFrame);
					}
				}
			}
		}
	}
}
