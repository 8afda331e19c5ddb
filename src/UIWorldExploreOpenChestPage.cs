/*
 * Runs a chest-opening screen for one world-explore map point. It reads the point and the earlier
 * open count from the open parameters. It loads the chest effect prefab that matches the point's
 * event name, fills the award preview slots and wires the open button, which sends a move request
 * for the point. When OnChestOpened gets the awards, it animates the box, shows the awards, raises
 * the open count and refreshes the button. The count chooses one of three button states: free,
 * paid with a price, or return once every allowed open is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIWorldExploreOpenChestPage : UIBasePage {
    /// <summary>
    /// Map point id. It is used for the event name, event type, free-open count and the move
    /// request. It keeps its earlier value when the "point" parameter is absent.
    /// </summary>
    int openingChestPoint;
    int openedChestCount;	//玩家打开宝箱的次数
    /// <summary>
    /// Free opens for the point and paid opens allowed at the player's VIP level. Their sum is the
    /// total number of opens this page permits.
    /// </summary>
    int freeChestCount;
    int notFreeChestCount;

    /// <summary>
    /// Filled by the asynchronous prefab load callbacks, so each stays null until its load
    /// finishes. Only the box matching the point's event name is requested.
    /// </summary>
    Transform woodBox = null;
    Transform silverBox = null;
    Transform goldBox = null;

    public UIWorldExploreOpenChestPage() { }

    public static UIBasePage Creator() {
        UIWorldExploreOpenChestPage page = UIManager.Instance.UIRoot.AddComponent<UIWorldExploreOpenChestPage>() as UIWorldExploreOpenChestPage;
        page.PageID = UIPageIDs.PAGE_ID_WORLD_EXPLORE_OPEN_CHEST;
        page.PageAnimInType = (int)Enums.UIPageAnimType.Hide;
        page.PageAnimOutType = (int)Enums.UIPageAnimType.Show;
        page.IsLoadFromResource = false;
        page.IsTop = true;

        page.StrAssetBundle = new string[] { "ui/explore:ExploreChestUIPage" };

        return page;
    }

    public override void InitOpenParam() {
        base.InitOpenParam();

		// The JSON number is truncated to int. When "open_count" is missing the count falls back
		// to 0, so the page starts in its first-open state.
		if(OpenPara != null && OpenPara.HasField("point")) {
			openingChestPoint = (int)OpenPara["point"].n;
		}
		if(OpenPara != null && OpenPara.HasField("open_count")) {
			openedChestCount = (int)OpenPara["open_count"].n;
		}else {
			openedChestCount = 0;
		}

        // Must run after the point is read, because the free count is looked up per point.
        freeChestCount = WorldExploreData.Instance.GetPointFreeOpenChestCount(openingChestPoint);
        notFreeChestCount = WorldExploreData.GetMaxOpenCount(GameMgr.Instance.LocalPlayerInfo.VIPLv);
    }

	public override void Dispose() {
		// The guard keeps a second Dispose from removing the listener twice or rerunning base
		// cleanup.
		if(IsDisposed) {
			return;
		}
		EventMgr.Instance.RemoveEventListener((int)Enums.DataCenterEventType.WorldExploreUpdate, OnUpdateEvt);

        woodBox = null;
        silverBox = null;
        goldBox = null;
		base.Dispose();
	}

    private void OnUpdateEvt(CoreEvent evt) {
        UpdateOpenCount();
    }

    private void OnWoodBoxLoad(GameObject go) {
        if(go != null) {
            woodBox = go.transform;
            InitBoxTransform(go.transform);
        }
    }

    private void OnSilverBoxLoad(GameObject go) {
        if(go != null) {
            silverBox = go.transform;
            InitBoxTransform(go.transform);
        }
    }

    private void OnGoldBoxLoad(GameObject go) {
        if(go != null) {
            goldBox = go.transform;
            InitBoxTransform(go.transform);
        }
    }

    /// <summary>
    /// Maps the point's event name to its cached box. It yields null for any other name or when the
    /// load has not finished, and DoShowOpenChest then skips all animation and award display.
    /// </summary>
    Transform BoxTransform {
        get {
            string evtName = WorldExploreData.Instance.GetEventName(openingChestPoint);
            if(evtName.CompareTo("event_type_box_wooden") == 0) {
                return woodBox;
            } else if(evtName.CompareTo("event_type_box_silver") == 0) {
                return silverBox;
            } else if(evtName.CompareTo("event_type_box_gold") == 0) {
                return goldBox;
            }
            return null;
        }
    }

	public override void InitializePage() {
		base.InitializePage();

        LocalPlayerInfoData heroData = GameMgr.Instance.LocalPlayerInfo;
        FightTeamData fightTeamData = heroData.FightTeamData;
        FightTeamPrefab currentFightTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
        // Falls back to the first team prefab. The team is only used to decide whether award slots
        // show the relation marker.
        if(currentFightTeamPrefab == null) {
            currentFightTeamPrefab = fightTeamData.FightTeamPrefabs[0];
        }

        WorldExploreData.Instance.UIOpenChest = this;

        Transform tranChest = PageBody.transform.Find("ExploreChestUIPage");
        if(tranChest == null) {
            return;
        }

        string evtName = WorldExploreData.Instance.GetEventName(openingChestPoint);
        if(evtName.CompareTo("event_type_box_wooden") == 0) {
            // The load starts only when nothing is cached. The callback parents the box under the
            // page and leaves it closed.
            if(woodBox == null) {
                ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_ChestLight_mu_perfab", OnWoodBoxLoad);
            }
        } else if(evtName.CompareTo("event_type_box_silver") == 0) {
            if(silverBox == null) {
                ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_ChestLight_yin_perfab", OnSilverBoxLoad);
            }
        } else if(evtName.CompareTo("event_type_box_gold") == 0) {
            if(goldBox == null) {
                ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_ChestLight_jin_perfab", OnGoldBoxLoad);
            }
        }

        Button btnBack = UIUtility.GetComponentByPath<Button>(tranChest.gameObject, "BtnBack", true);
        if(btnBack != null) {
            btnBack.onClick.RemoveAllListeners();
			// Closes the page and refreshes the explore UI. UpdateOpenCount hides this button
			// until at least one chest has been opened.
			btnBack.onClick.AddListener(()=>{
				Close();
				WorldExploreData.Instance.UpdateExploreUI();
			});
        }

        // 奖品
        Transform tranAwardList = tranChest.Find("GrpBox/List");
        int evtType = WorldExploreData.Instance.GetEventType(openingChestPoint);
        WorldExploreData.ExploreEvent evt = WorldExploreData.GetEvent(evtType);
        // Slots beyond display_items are hidden. For example, with 6 slots and 4 items, slots 4
        // and 5 are hidden.
        for(int i = 0; i < tranAwardList.childCount; ++i) {
            if(i >= evt.display_items.Length) {
                tranAwardList.GetChild(i).gameObject.SetActive(false);
                continue;
            }

            Transform tranAward = tranAwardList.GetChild(i);
            tranAward.gameObject.SetActive(true);

            ItemTable tbl = DataTableMgr.Instance.GetItemTable(evt.display_items[i]);
            if(tbl != null) {
                Image imgIcon = UIUtility.GetComponentByPath<Image>(tranAward.gameObject, "ImgItem");
                UIUtility.FillIcon(tbl.id, imgIcon);

                VirtualItem virtualItem = VirtualItem.Creator(tbl.id);

                UIUtility.FillFrame(virtualItem, UIUtility.GetComponentByPath<Image>(tranAward.gameObject, "ImgFrame"));
                if(imgIcon != null) {
                    imgIcon.raycastTarget = true;
                }

                Button btnAward = imgIcon.GetComponent<Button>();
                if(btnAward == null && imgIcon != null) {
                    btnAward = imgIcon.gameObject.AddComponent<Button>();
                }else {
                    RemoveAllButtonListeners(btnAward);
                }

                // Copied into a local so each slot's click lambda captures its own item id.
                int itemID = tbl.id;
                AddButtonEventListener(btnAward, (b) => {
                    OnCilckShowItemInfo(b, itemID);
                });

                GameObject goRelation = FindElementGo(tranAward.gameObject, "ImgRelation");
                // Fellow items sit 10000 above their fellow id, so item 10123 maps to fellow 123.
                // The marker shows only when the team has a relation with that fellow and the
                // player does not own it.
                int fellowID = virtualItem.ID;
                if(virtualItem.Type == (int)EItemType.FELLOW) {
                    fellowID = virtualItem.ID - 10000;
                }
                if(currentFightTeamPrefab != null && currentFightTeamPrefab.IsContainsRelationID(fellowID) && heroData.FellowInventory.GetFellow(fellowID) == null) {
                    ActiveGo(goRelation);
                }else {
                    DisActiveGo(goRelation);
                }
            }

            UIUtility.SetVisible(tranAward, "Amount", false);
        }

		// The listener is added once the slots are built. UpdateOpenCount then sets the initial
		// button state before the page is shown.
		EventMgr.Instance.AddEventListener((int)Enums.DataCenterEventType.WorldExploreUpdate, OnUpdateEvt);
        UpdateOpenCount();

		Show();
	}

    /// <summary>
    /// The expression opened - free + 1 gives the paid open index. With free 1 and opened 0 it is
    /// 0, a free open, so the check passes. With free 1 and opened 2 it is 2, so the price of the
    /// second paid open is compared with Credit.
    /// </summary>
    bool CheckCreditsEnough() {
        if(openedChestCount - freeChestCount + 1 <= 0) {
            return true;
        }
        int needCredits = WorldExploreData.GetOpenChestPrice(openedChestCount - freeChestCount + 1);
        return needCredits <= GameMgr.Instance.LocalPlayerInfo.Credit;
    }

    void UpdateOpenCount() {
        Transform tranChest = PageBody.transform.Find("ExploreChestUIPage");
        if(tranChest == null) {
            return;
        }

        UIUtility.SetVisible(tranChest, "BtnBack", (openedChestCount > 0));

        // Listeners are cleared on every refresh so that repeated calls do not stack handlers.
        Button btnOpen10 = UIUtility.GetComponentByPath<Button>(tranChest.gameObject, "GrpBox/btn/BtnBuyTen");
        if(btnOpen10 != null) {
            // Re-enabled here because a click disables it until the next refresh, which blocks
            // duplicate requests while one is pending.
            btnOpen10.interactable = true;
            btnOpen10.onClick.RemoveAllListeners();
            // When credits fall short, a click opens the pay dialog instead of sending the
            // request.
            if(!CheckCreditsEnough()) {
                btnOpen10.onClick.AddListener(() => {
                    UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
                });
            }else {
				AddButtonEventListener(btnOpen10, () => {
                    btnOpen10.interactable = false;
                    WorldExploreData.Instance.RequestWorldExploreMove(openingChestPoint);
                });
            }
        }

        // With free 1 and paid 3: opened 0 shows the first-time label. Opened 1 to 3 shows "(n/3)"
        // and a price. Opened 4 shows the return text.
        if(openedChestCount < freeChestCount) {
            UIUtility.SetVisible(tranChest, "GrpBox/btn/BtnBuyTen/LblTimes_1st", true);
            UIUtility.SetVisible(tranChest, "GrpBox/btn/BtnBuyTen/LblTimes", false);
            UIUtility.SetVisible(tranChest, "GrpBox/btn/ImgBGPrice", false);
        }else if(openedChestCount < freeChestCount + notFreeChestCount) {
            UIUtility.SetVisible(tranChest, "GrpBox/btn/BtnBuyTen/LblTimes_1st", false);
            UIUtility.SetVisible(tranChest, "GrpBox/btn/BtnBuyTen/LblTimes", true);
            UIUtility.FillText(tranChest, "GrpBox/btn/BtnBuyTen/LblTimes", KeywordsMgr.T("MSG_UNLOCK_AGAIN") + "("
                + (openedChestCount - freeChestCount + 1) + "/" + WorldExploreData.GetMaxOpenCount(GameMgr.Instance.LocalPlayerInfo.VIPLv)
                + ")", true);
            UIUtility.SetVisible(tranChest, "GrpBox/btn/ImgBGPrice", true);
            int needCredits = WorldExploreData.GetOpenChestPrice(openedChestCount - freeChestCount + 1);
            UIUtility.FillText(tranChest, "GrpBox/btn/ImgBGPrice/LblPrice", needCredits.ToString(), true);
            Text lblPrice = UIUtility.GetComponentByPath<Text>(tranChest.gameObject, "GrpBox/btn/ImgBGPrice/LblPrice");
            if(lblPrice != null) {
                // The price turns red when it exceeds the player's credits.
                lblPrice.color = needCredits > GameMgr.Instance.LocalPlayerInfo.Credit ? Color.red : Color.white;
            }
        }else {
            UIUtility.SetVisible(tranChest, "GrpBox/btn/BtnBuyTen/LblTimes_1st", false);
            UIUtility.SetVisible(tranChest, "GrpBox/btn/BtnBuyTen/LblTimes", true);
            UIUtility.FillText(tranChest, "GrpBox/btn/BtnBuyTen/LblTimes", KeywordsMgr.T("BTN_RETURN"), true);
            UIUtility.SetVisible(tranChest, "GrpBox/btn/ImgBGPrice", false);

            if(btnOpen10 != null) {
                // Once every open is used, the handler set above is replaced, so the button closes
                // the page.
                btnOpen10.onClick.RemoveAllListeners();
                btnOpen10.onClick.AddListener(() => {
                    Close();
			        WorldExploreData.Instance.UpdateExploreUI();
                });
            }
        }
    }

    /// <summary>
    /// Starts a coroutine so the waits between animation steps do not block the frame.
    /// </summary>
    public void OnChestOpened(List<ProtoItemInfo> awards) {
        StartCoroutine(DoShowOpenChest(awards));
    }

    IEnumerator DoShowOpenChest(List<ProtoItemInfo> awards) {
        Transform tranChest = BoxTransform;
        if(tranChest == null) {
            yield break;
        }

        // The open animation plays only when the count is 0. The 1.5 second wait lets it run
        // before the awards pop up.
        if(openedChestCount == 0) {
            OpenBox(tranChest);
            yield return new WaitForSeconds(1.5f);
        }

	    if(awards.Count > 0) {
		    List<VirtualItem> items = awards.ConvertAll((a) => {
			    return VirtualItem.Creator(a.item_id, a.item_type, a.item_num);
		    });

		    UIManager.Instance.MessagePopupGet(items);

            items.Clear();
            items = null;
	    }

        // Incremented before UpdateOpenCount so the labels and price reflect the open that just
        // finished.
        ++openedChestCount;

        UpdateOpenCount();

        // The box is rewound after 1 second only when more opens remain. After the last open it
        // stays as it is.
        if(openedChestCount < freeChestCount + notFreeChestCount) {
            yield return new WaitForSeconds(1);
            CloseBox(tranChest);
        }
    }

    /// <summary>
    /// Parents the box under the page body and stretches its rect to fill it. Its RawImage moves
    /// under the chest UI on the UI layer with raycasts off, so it draws there without blocking
    /// clicks. The box then starts closed.
    /// </summary>
    void InitBoxTransform(Transform box) {
        box.SetParent(PageBody.transform);
        box.localScale = Vector3.one;

        RectTransform rt = box.GetComponent<RectTransform>();
        if(rt == null) {
            rt = box.gameObject.AddComponent<RectTransform>();
        }
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;

        RawImage img = UIUtility.GetComponentByPath<RawImage>(box.gameObject, "RawImage");
        if(img != null) {
            img.raycastTarget = false;
            img.gameObject.layer = LayerMask.NameToLayer("UI");
            Transform tranChest = PageBody.transform.Find("ExploreChestUIPage");
            if(tranChest != null) {
                img.transform.SetParent(tranChest);
            }
        }
        
        CloseBox(box);
    }

    /// <summary>
    /// Shows the "effect" child and replays the animation on each direct child. CloseBox reverses
    /// this by hiding the effect and rewinding every direct child to the start.
    /// </summary>
    void OpenBox(Transform box) {
        UIUtility.SetVisible(box, "effect", true);

        for(int i = 0; i < box.childCount; ++i) {
            Animation anim = box.GetChild(i).GetComponent<Animation>();
            PocHelper.ReplayResetAnimation(anim);
        }
    }

    void CloseBox(Transform box) {
        UIUtility.SetVisible(box, "effect", false);

        for(int i = 0; i < box.childCount; ++i) {
            Animation anim = box.GetChild(i).GetComponent<Animation>();
            PocHelper.ResetAnimationToStart(anim);
        }
    }
}
