/*
 * Builds a sea-battle activity page that shows up to three activities from
 * SeaBattleManager.Instance.Activities, one per task slot. Each slot shows a name, quality badge,
 * stars, logo, up to two reward items, a finished mark and two markers. Creator registers the
 * component and its asset bundle. InitOpenParam stores an item id to highlight and a from-battle
 * flag; FillActivity and Close read them. InitializePage picks the team, wires the buttons,
 * subscribes to the refresh event and calls Refresh, which fills each slot through FillActivity,
 * FillGift and FillRelation. The two refresh buttons ask the manager to refresh with price type 1
 * or 3 and call Refresh from the response callback.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class UISeaBattleActivity : UIBasePage
{
    public const string package_name_shipwar_comm = "ui/comm/ship";

    /// <summary>
    /// Item id from the "findItemID" open parameter. FillActivity shows a slot's ImgWay marker when
    /// either of its first two shown gifts has this id. It keeps its previous value when the field
    /// is absent.
    /// </summary>
    private int mFindID = 0;
    /// <summary>
    /// Team that FillRelation checks reward ships against. It is set in InitializePage and cleared
    /// in Dispose.
    /// </summary>
    private FightTeamPrefab mTeamPrefab;

    /// <summary>
    /// True when the "fromBattle" open parameter is positive. Close then reopens the main screen.
    /// </summary>
    private bool mOpenFromBattle = false;

    /// <summary>
    /// Factory that adds the page component to the UI root and sets its id, animations, asset
    /// bundle and lifetime flags.
    /// </summary>
    public static UIBasePage Creator()
    {
        UISeaBattleActivity c = UIManager.Instance.UIRoot.AddComponent<UISeaBattleActivity>();
        c.PageID = UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY;
        c.PageAnimInType = 1;
        c.PageAnimOutType = 2;
        c.IsLoadFromResource = false;
        c.IsAutoDispose = true;
        c.IsTop = true;
        c.StrAssetBundle = new string[]
        {
            "ui/seabattle:ShipWarMainUIPage",
        };
        return c;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("findItemID"))
        {
            // Reads the JSON number and casts it to int, which drops any fraction.
            mFindID = (int)OpenPara.GetField("findItemID").n;
        }
        if (OpenPara != null && OpenPara.HasField("fromBattle"))
        {
            // Only positive values count: 1 gives true, while 0 or a negative value gives false.
            mOpenFromBattle = ((int)OpenPara.GetField("fromBattle").n) > 0;
        }
        else
        {
            // Resets the flag when the field is absent, unlike mFindID, so a missing field never
            // leaves an earlier true in place.
            mOpenFromBattle = false;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        FightTeamData fightTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        // Uses the active team when there is one and otherwise falls back to the first team
        // prefab, so FightTeamPrefabs must hold at least one entry.
        mTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
        if (mTeamPrefab == null)
        {
            mTeamPrefab = fightTeamData.FightTeamPrefabs[0];
        }

        InitAutoRefreshTopMenu(FindElementGo("ShipWarMainUIPage/TopMenu"));
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/BtnChange"), OnClickRefresh);
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/BtnLegion"), OnClickLegendRefresh);
        // Refresh later registers ShowTaskDetail on these same three buttons for every slot that
        // has an activity.
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask0"), delegate ()
        {
            OnClickTask(0);
        });
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask1"), delegate ()
        {
            OnClickTask(1);
        });
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask2"), delegate ()
        {
            OnClickTask(2);
        });

        // Dispose removes this listener. The handler asks the manager for fresh data before it
        // redraws.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SEA_BATTLE_REFRESH, this.OnRefreshUI);
        // First fill, drawn from whatever the manager already holds.
        this.Refresh();

        UICommonUtils.Instance.ShowBattleFailedToOtherPage(0.5f);
    }

    public override void Dispose()
    {
        // The guard keeps a second Dispose from removing the listener again or disposing the base
        // twice.
        if (IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SEA_BATTLE_REFRESH, this.OnRefreshUI);
        mTeamPrefab = null;
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
    }

    void OnClickTask(int taskIdx)
    {
    }

    /// <summary>
    /// Fills one task slot from the activity table row. A null transform is skipped. An id with no
    /// row hides the slot; otherwise the slot is shown, and any slot hidden earlier becomes visible
    /// again.
    /// </summary>
    void FillActivity(Transform activityTransform, int activityId)
    {
        if (activityTransform == null)
        {
            return;
        }

        ShipActivityTable table = DataTableMgr.Instance.GetShipActivityTable(activityId);
        if (table == null)
        {
            activityTransform.gameObject.SetActive(false);
            return;
        }

        activityTransform.gameObject.SetActive(true);
        UIUtility.FillText(activityTransform, "Name", table.ActivityName);

        // Maps quality to a badge sprite: 2 gives Fellow_S, 3 gives Fellow_SS and any other value
        // keeps Fellow_A.
        string sprite = "Fellow_A";
        switch (table.Quality)
        {
            case 2:
                sprite = "Fellow_S";
                break;
            case 3:
                sprite = "Fellow_SS";
                break;
            default:
                break;
        }
        UIUtility.FillImage(activityTransform, "Level", ResMgr.Instance.LoadSprite("res/atlas_common", sprite));

        // Five star objects, where star i shows while i < Star. For example, Star = 3 shows Star0
        // to Star2, and any value of 5 or more shows all five.
        for (int i = 0; i < 5; ++i)
        {
            UIUtility.SetVisible(activityTransform, "GrpStar/Star" + i, i < table.Star);
        }

        UIUtility.FillImage(activityTransform, "Logo", ResMgr.Instance.LoadSprite(UISeaBattleActivity.package_name_shipwar_comm, table.Logo));

        // Only the first two ShowGifts entries are displayed; any further entries are ignored.
        if (table.ShowGifts.Length > 0)
        {
            // Visibility is set before filling because FillGift and FillRelation return early when
            // the cost object is not active in the hierarchy.
            UIUtility.SetVisible(activityTransform, "GrpReward/Cost0", true);
            FillGift(activityTransform.Find("GrpReward/Cost0"), table.ShowGifts[0]);
            FillRelation(activityTransform.Find("GrpReward/Cost0"), table.ShowGifts[0]);
        }
        else
        {
            UIUtility.SetVisible(activityTransform, "GrpReward/Cost0", false);
        }

        if (table.ShowGifts.Length > 1)
        {
            UIUtility.SetVisible(activityTransform, "GrpReward/Cost1", true);
            FillGift(activityTransform.Find("GrpReward/Cost1"), table.ShowGifts[1]);
            FillRelation(activityTransform.Find("GrpReward/Cost1"), table.ShowGifts[1]);
        }
        else
        {
            UIUtility.SetVisible(activityTransform, "GrpReward/Cost1", false);
        }

        // The ImgWay marker is active only when mFindID equals gift 0 or gift 1. With no gifts it
        // stays hidden.
        GameObject goImgWay = FindElementGo(activityTransform.gameObject, "ImgWay");
        if (table.ShowGifts.Length > 0)
        {
            if (mFindID == table.ShowGifts[0])
            {
                ActiveGo(goImgWay);
            }
            else if (table.ShowGifts.Length > 1 && mFindID == table.ShowGifts[1])
            {
                ActiveGo(goImgWay);
            }
            else
            {
                DisActiveGo(goImgWay);
            }
        }
        else
        {
            DisActiveGo(goImgWay);
        }
    }

    /// <summary>
    /// Turns the ImgRelation marker on or off for one reward. It is on only when the team has a
    /// relation with the reward's ship id and that ship item exists with IsUnLock false.
    /// </summary>
    void FillRelation(Transform giftTransform, int id)
    {
        if (giftTransform == null)
        {
            return;
        }

        if (!giftTransform.gameObject.activeInHierarchy)
        {
            return;
        }

        GameObject imgRelation = FindElementGo(giftTransform.gameObject, "ImgRelation");
        VirtualItem vitem = VirtualItem.Creator(id);
        // For SHIP_UP_FRAGMENT items the lookup id becomes vitem.ID minus 5000; for example, 15001
        // becomes 10001.
        if (vitem.Type == (int)EItemType.SHIP_UP_FRAGMENT)
        {
            id = vitem.ID - 5000;
        }
        // Only true when a ship item is found for the id and its IsUnLock is false.
        bool isOBtain = false;
        ShipItem shipItem = GameMgr.Instance.LocalPlayerInfo.Ship.GetShipItemByItemID(id);
        if (shipItem != null && !shipItem.IsUnLock)
        {
            isOBtain = true;
        }
        if (mTeamPrefab != null && mTeamPrefab.IsContainsRelationID(id) && isOBtain != false)
        {
            ActiveGo(imgRelation);
        }
        else
        {
            DisActiveGo(imgRelation);
        }
    }

    /// <summary>
    /// Sets the icon and frame for one reward id, but only on a transform that exists and is active
    /// in the hierarchy.
    /// </summary>
    void FillGift(Transform giftTransform, int id)
    {
        if (giftTransform == null)
        {
            return;
        }

        if (!giftTransform.gameObject.activeInHierarchy)
        {
            return;
        }

        UIUtility.FillIcon(id, UIUtility.GetComponentByPath<Image>(giftTransform.gameObject, "ImgIcon"));
        UIUtility.FillFrameByID(id, UIUtility.GetComponentByPath<Image>(giftTransform.gameObject, "ImgFrame"));
    }

    /// <summary>
    /// Closes through the base first and then always returns 0. When the page came from a battle
    /// and no battle is loading, it opens the main screen with to = SHIP, the city music and from =
    /// 0.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        base.Close(parameter);
        if (mOpenFromBattle && !SeaBattleManager.Instance.IsLoadingToBattle)
        {
            JSONObject param = new JSONObject();
            param.AddField("to", (int)eMainType.SHIP);
            param.AddField("music", "Music_Maincity");
            param.AddField("from", 0);
            UIManager.Instance.OpenScreen((int)eUIID.UIScreenMainPage, param);
        }
        return 0;
    }

    /// <summary>
    /// Event handler: requests a refresh with type -1 and redraws when the response arrives.
    /// </summary>
    void OnRefreshUI(CoreEvent evt)
    {
        SeaBattleManager.Instance.RequestRefresh(-1, delegate (ProtoGetUserShipActivity response)
        {
            Refresh();
        });
    }

    /// <summary>
    /// The credit check comes first, so a player short of credit sees the pay dialog even during
    /// steps 3 to 5. Only when both checks pass is a type-1 refresh requested.
    /// </summary>
    void OnClickRefresh()
    {
        if (GameMgr.Instance.LocalPlayerInfo.Credit < SeaBattleManager.Instance.GetRefreshPrice(1))
        {
            UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
            return;
        }

        if (SeaBattleManager.Instance.Step == 3 || SeaBattleManager.Instance.Step == 4 || SeaBattleManager.Instance.Step == 5)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEABATTLE_HAPPENING"));
            return;
        }

        SeaBattleManager.Instance.RequestRefresh(1, delegate (ProtoGetUserShipActivity response)
        {
            Refresh();
        });
    }

    /// <summary>
    /// Same flow as OnClickRefresh, except that the cost is paid in legendary scrolls at price type
    /// 3. A shortfall opens the find-path dialog for that item, with the needed amount.
    /// </summary>
    void OnClickLegendRefresh()
    {
        int count = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity((int)EItemID.ShipActivityLegendaryScroll);
        int price = SeaBattleManager.Instance.GetRefreshPrice(3);
        if (count < price)
        {
            UITipsMgr.Instance.ShowFindPathDlg((int)EItemID.ShipActivityLegendaryScroll, price, true);
            return;
        }

        if (SeaBattleManager.Instance.Step == 3 || SeaBattleManager.Instance.Step == 4 || SeaBattleManager.Instance.Step == 5)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEABATTLE_HAPPENING"));
            return;
        }

        SeaBattleManager.Instance.RequestRefresh(3, delegate (ProtoGetUserShipActivity response)
        {
            Refresh();
        });
    }

    /// <summary>
    /// A finished activity only shows a message. Otherwise the detail page opens as an overlap,
    /// with the activity id as its parameter.
    /// </summary>
    void ShowTaskDetail(int activityid)
    {
        if (SeaBattleManager.Instance.isFinished(activityid))
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("SEA_BATTLE_TASK_FINISH"));
            return;
        }

        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        param.AddField("activityId", activityid);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL, param);
    }

    /// <summary>
    /// Redraws all three slots, the refresh prices, the remaining entry count and the refresh
    /// buttons from the manager's current state. It does nothing until PageBody exists and
    /// Activities is non-null.
    /// </summary>
    public void Refresh()
    {
        if (PageBody == null)
        {
            return;
        }

        // The closures below capture this local array, so a slot click opens the id from the
        // latest Refresh that ran.
        int[] Activities = SeaBattleManager.Instance.Activities;
        if (Activities == null)
        {
            return;
        }

        if (Activities.Length > 0)
        {
            FillActivity(FindElement<Transform>("ShipWarMainUIPage/ImgFrame/GrpTask0"), Activities[0]);
            SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask0"), delegate ()
            {
                ShowTaskDetail(Activities[0]);
            });
            Image finishImg = FindElement<Image>("ShipWarMainUIPage/ImgFrame/GrpTask0/ImgFinish");
            if (finishImg != null)
            {
                if (SeaBattleManager.Instance.isFinished(Activities[0]))
                {
                    ActiveGo(finishImg.transform.gameObject);
                }
                else
                {
                    DisActiveGo(finishImg.transform.gameObject);
                }
            }
        }
        else
        {
            // A slot with no activity is hidden. FillActivity shows it again once a later refresh
            // supplies one.
            UIUtility.SetVisible(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask0", false);
        }

        if (Activities.Length > 1)
        {
            FillActivity(FindElement<Transform>("ShipWarMainUIPage/ImgFrame/GrpTask1"), Activities[1]);
            SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask1"), delegate ()
            {
                ShowTaskDetail(Activities[1]);
            });
            Image finishImg = FindElement<Image>("ShipWarMainUIPage/ImgFrame/GrpTask1/ImgFinish");
            if (finishImg != null)
            {
                if (SeaBattleManager.Instance.isFinished(Activities[1]))
                {
                    ActiveGo(finishImg.transform.gameObject);
                }
                else
                {
                    DisActiveGo(finishImg.transform.gameObject);
                }
            }
        }
        else
        {
            UIUtility.SetVisible(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask1", false);
        }

        if (Activities.Length > 2)
        {
            FillActivity(FindElement<Transform>("ShipWarMainUIPage/ImgFrame/GrpTask2"), Activities[2]);
            SetButtonEventListener(UIUtility.GetComponentByPath<Button>(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask2"), delegate ()
            {
                ShowTaskDetail(Activities[2]);
            });
            Image finishImg = FindElement<Image>("ShipWarMainUIPage/ImgFrame/GrpTask2/ImgFinish");
            if (finishImg != null)
            {
                if (SeaBattleManager.Instance.isFinished(Activities[2]))
                {
                    ActiveGo(finishImg.transform.gameObject);
                }
                else
                {
                    DisActiveGo(finishImg.transform.gameObject);
                }
            }
        }
        else
        {
            UIUtility.SetVisible(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/GrpTask2", false);
        }

        // Shows the current cost of each refresh type on its button.
        UIUtility.FillText(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/BtnChange/Amount", SeaBattleManager.Instance.GetRefreshPrice(1).ToString());
        UIUtility.FillText(this.PageBody.transform, "ShipWarMainUIPage/ImgFrame/BtnLegion/Amount", SeaBattleManager.Instance.GetRefreshPrice(3).ToString());

        int maxEnterCount = SeaBattleManager.GetSeaBattleMaxEnterCount();
        var textCount = FindElement<Text>("ShipWarMainUIPage/ImgFrame/GrpTimes/Times");
        if (textCount != null)
        {
            // Remaining entries equal max minus ActivityNum; for example, max 5 with 5 used shows
            // "0/5". Red applies only when the remainder is exactly 0, and every other value uses
            // the gold color.
            int countRemain = maxEnterCount - SeaBattleManager.Instance.ActivityNum;
            if (countRemain == 0)
            {
                textCount.color = Color.red;
            }
            else
            {
                textCount.color = new Color32(255, 200, 102, 255);
            }
            FillText(textCount, countRemain.ToString() + "/" + maxEnterCount.ToString());
        }

        GameObject btnChange = FindElementGo(this.PageBody.gameObject, "ShipWarMainUIPage/ImgFrame/BtnChange");
        GameObject btnLegend = FindElementGo(this.PageBody.gameObject, "ShipWarMainUIPage/ImgFrame/BtnLegion");
        if (btnChange != null)
        {
            // Both refresh buttons hide once ActivityNum reaches or passes the maximum entry
            // count.
            if (SeaBattleManager.Instance.ActivityNum >= maxEnterCount)
            {
                DisActiveGo(btnChange);
            }
            else
            {
                ActiveGo(btnChange);
            }
        }
        if (btnLegend != null)
        {
            if (SeaBattleManager.Instance.ActivityNum >= maxEnterCount)
            {
                DisActiveGo(btnLegend);
            }
            else
            {
                ActiveGo(btnLegend);
            }
        }

        // Tells other listeners that the activity view has just been redrawn.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)UIEvent.SHIP_ACTIVITY_REFRESH, 0));
    }
}
