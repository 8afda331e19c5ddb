/*
 * Shows the result screen after a sailing battle: a win or a lose panel with the current ship, the
 * battle rewards and any expedition score. InitOpenParam reads the outcome flag from the open
 * parameters and copies the ship, battle result and score from the local player data.
 * InitializePage binds the buttons and looks up both panels, and FillContent then fills only the
 * panel that matches the outcome. Closing takes two steps: a tap or the device back button asks
 * Lua to quit the battle, and the page closes itself only when the exit-battle event arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISailingBattleEndPage : UIBasePage
{
    public UISailingBattleEndPage() { }

    /// <summary>
    /// Effect prefab names passed with every reward slot to EffectUtility.ShowEffectByVirtualItem,
    /// which picks the effect that fits the item.
    /// </summary>
    private string[] mEffectPONames = new string[] { 
        "EFX_battleendvictory_huodewupin_purple_prefab",
        "EFX_battleendvictory_huodewupin_yellow_prefab",
        "EFX_taskreward_huode_s_prefab",
        "EFX_taskreward_huode_ss_prefab"};

    /// <summary>
    /// Adds the page as a component on the UIManager object and sets how it loads and animates; the
    /// prefab comes from the named asset bundle entry, not from Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UISailingBattleEndPage>();
        page.PageID = UIPageIDs.PAGE_ID_SAILING_BATTLE_END;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/Expedition:SailingBattleEndPage" };
        return page;
    }

    private GameObject _winPage;
    private GameObject _losePage;
    /// <summary>
    /// Only the value 1 selects the win panel; any other value, including the default 0 when the
    /// open parameters lack "isWin", shows the lose panel.
    /// </summary>
    private int _isWin;
    private int _score;
    private bool _openFellowGetPage = false;

    /// <summary>
    /// Set once a close has begun, so further taps on the background, back or data buttons do
    /// nothing.
    /// </summary>
    private bool _closing;

    private ExpeditionShipItem _curShipItem;
    private BattleResultData _resultData;

    /// <summary>
    /// The ship, result and score are read here, so Fill shows whatever the local player data holds
    /// when the page opens.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("isWin"))
            {
                _isWin = OpenPara["isWin"].i;
            }
        }

        _curShipItem = GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentShip;
        _resultData = GameMgr.Instance.LocalPlayerInfo.BattleResult;
        _score = GameMgr.Instance.LocalPlayerInfo.ExpeditionScore;
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Removed again in Dispose; this event, not the click, is what finally closes the page.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EXIT_BATTLE_OK, OnExitBattleOk);

        Button _btnBG = FindElement<Button>("SailingBattleEndPage");
        AddButtonEventListener(_btnBG, OnClickClose);

        SyncLoadDataPage();

        _winPage = FindElementGo("SailingBattleEndPage/WinPage");
        _losePage = FindElementGo("SailingBattleEndPage/LosePage");
    }

    private bool loadingDataPage = false;
    private Button btnData;
    /// <summary>
    /// The flag and the null check together make sure the data button gets its listener only once,
    /// even if this runs again.
    /// </summary>
    private void SyncLoadDataPage()
    {
        if (!loadingDataPage)
        {
            if (btnData == null)
            {
                btnData = FindElement<Button>("SailingBattleEndPage/Btn");
                AddButtonEventListener(btnData, OnClickData);
            }
            loadingDataPage = true;
        }
    }

    private void OnClickData()
    {
        if (_closing)
        {
            return;
        }

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE, null);
    }

    public override void FillContent()
    {
        base.FillContent();
        
        Show();
        
        Fill(_isWin);
    }

    public override void Show()
    {
        base.Show();
    }

    void Fill(int isWin)
    {
        // The win branch hides the lose panel, raises the victory effect, and shows endurance and
        // rewards on the win panel.
        if (isWin == 1)
        {
            UIBasePage.DisActiveGo(_losePage);

            GameObject go = FindElementGo(_winPage, "EFX_BattleEnd_perfab");
            Canvas tmp_Canvas = go.GetComponent<Canvas>();
            // The effect canvas is sorted one step above the page so that it draws over the page's
            // own canvas.
            tmp_Canvas.sortingOrder = SortingOrder + 1;
            EffectUtility.Instance.SetEffectSortingOrder(go, SortingOrder, 1);

            Image image = FindElement<Image>(_winPage, "ShipImage");
            UIBasePage.FillImage(image, "ui/icon/ship", _curShipItem.ImgName);

            Text shipDes = FindElement<Text>(_winPage, "ShipImage/ShipDes");
            UIBasePage.FillText(shipDes, _curShipItem.Name);

            Text shipDes2 = FindElement<Text>(_winPage, "ShipImage/ShipDes2/Text");

            GameObject objDes2 = FindElementGo(_winPage, "ShipImage/ShipDes2");
            GameObject objDes3 = FindElementGo(_winPage, "ShipImage/ShipDes3");

            if (_curShipItem.Endurance > 0)
            {
                // Endurance seems to be stored in units of 1/10000 percent and is rounded up, e.g.
                // 250000 gives 25%, while 1 gives 0.0001 and is shown as 1%.
                int endurancePercent = Mathf.CeilToInt( (float)_curShipItem.Endurance / 10000);
                UIBasePage.FillText(shipDes2, string.Format("{0}%", endurancePercent));

                UIBasePage.ActiveGo(objDes2);
                UIBasePage.DisActiveGo(objDes3);
            }
            else
            {
                UIBasePage.ActiveGo(objDes3);
                UIBasePage.DisActiveGo(objDes2);
            }

            //ship reward
            GameObject goItem = FindElementGo(_winPage, "GrpItem/ScrollRectItemPanel/GridItemPanel/item");
            // The "item" child is a template: it stays hidden, and each reward gets an activated
            // copy under the same grid.
            UIBasePage.DisActiveGo(goItem);

            GameObject parent = FindElementGo(_winPage, "GrpItem/ScrollRectItemPanel/GridItemPanel");

            foreach (var pair in _resultData.Rewards)
            {
                GameObject rewardGo = Instantiate(goItem) as GameObject;
                rewardGo.transform.SetParent(parent.transform);
                // SetParent keeps the world transform by default, so the local position and scale
                // are reset to let the grid layout place the copy.
                rewardGo.transform.localPosition = Vector3.zero;
                rewardGo.transform.localScale = Vector3.one;

                FillVirtualItem(rewardGo, pair.Value);

                UIBasePage.ActiveGo(rewardGo);
            }

            // A positive expedition score is added as one more slot, built as a consumable item
            // whose count is the score.
            if (_score > 0)
            {
                GameObject scoreGo = Instantiate(goItem) as GameObject;
                scoreGo.transform.SetParent(parent.transform);
                scoreGo.transform.localPosition = Vector3.zero;
                scoreGo.transform.localScale = Vector3.one;

                VirtualItem item = VirtualItem.Creator((int)EItemID.ExpeditionScore, (int)EItemType.CONSUMABLE, _score);
                FillVirtualItem(scoreGo, item);

                UIBasePage.ActiveGo(scoreGo);
            }

            UIBasePage.ActiveGo(_winPage);
        }
        else
        {
            // Unlike the win branch, this branch plays no victory effect, shows no endurance value
            // and always activates ShipDes2; the reward grid is filled the same way.
            UIBasePage.DisActiveGo(_winPage);

            Image image = FindElement<Image>(_losePage, "ShipImage");
            UIBasePage.FillImage(image, "ui/icon/ship", _curShipItem.ImgName);

            Text shipDes = FindElement<Text>(_losePage, "ShipImage/ShipDes");
            UIBasePage.FillText(shipDes, _curShipItem.Name);

            Text shipDes2 = FindElement<Text>(_losePage, "ShipImage/ShipDes2");
            UIBasePage.ActiveGo(shipDes2.gameObject);

            //ship reward
            GameObject goItem = FindElementGo(_losePage, "GrpItem/ScrollRectItemPanel/GridItemPanel/item");
            UIBasePage.DisActiveGo(goItem);

            GameObject parent = FindElementGo(_losePage, "GrpItem/ScrollRectItemPanel/GridItemPanel");

            foreach (var pair in _resultData.Rewards)
            {
                GameObject go = Instantiate(goItem) as GameObject;
                go.transform.SetParent(parent.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                FillVirtualItem(go, pair.Value);

                UIBasePage.ActiveGo(go);
            }

            if (_score > 0)
            {
                GameObject go = Instantiate(goItem) as GameObject;
                go.transform.SetParent(parent.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                VirtualItem item = VirtualItem.Creator((int)EItemID.ExpeditionScore, (int)EItemType.CONSUMABLE, _score);
                FillVirtualItem(go, item);

                UIBasePage.ActiveGo(go);
            }

            UIBasePage.ActiveGo(_losePage);
        }
    }

    /// <summary>
    /// Fills one reward slot: the icon and frame from the item, then stars for badge items or a
    /// count for all other types.
    /// </summary>
    private void FillVirtualItem(GameObject go, VirtualItem item)
    {
        Image imgIcon = FindElement<Image>(go, "ImgShadow/ImgIcon");
        UIUtility.FillIcon(item, imgIcon);

        Image imgFrame = FindElement<Image>(go, "ImgFrame");
        UIUtility.FillFrame(item, imgFrame);

        GameObject lblNumberobj = FindElementGo(go, "LblNumber");
        GameObject starobj = FindElementGo(go, "GrpStar");

        if (item.Type == (int)EItemType.BADGE_ITEM)
        {
            UIBasePage.DisActiveGo(lblNumberobj);
            UIBasePage.ActiveGo(starobj);

            BadgeItem badge = new BadgeItem(item.ID, 0, 0);

            // The badge prefab has six star slots, and Star0 to Star(n-1) stay visible, e.g. a
            // 3-star badge shows Star0, Star1 and Star2.
            for (int i = 0; i < 6; i++)
            {
                UIUtility.SetVisible(starobj.transform, "Star" + i, i < badge.Star);
            }
        }
        else
        {
            UIBasePage.DisActiveGo(starobj);
            UIBasePage.ActiveGo(lblNumberobj);

            Text lblNumber = FindElement<Text>(go, "LblNumber");
            UIBasePage.FillText(lblNumber, item.Count.ToString());
        }

        // Runs after the slot is built, using the page's SortingOrder so the effect lines up with
        // the page canvas.
        EffectUtility.Instance.ShowEffectByVirtualItem(go, item, EffectCfg, mEffectPONames, SortingOrder);

    }

    /// <summary>
    /// The IsDisposed check makes a second Dispose do nothing, so the listener is removed only
    /// once.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EXIT_BATTLE_OK, OnExitBattleOk);

        _winPage = null;
        _losePage = null;

        base.Dispose();
    }

    /// <summary>
    /// Stops effects first, then sets _closing before asking Lua to quit the battle; the page
    /// itself closes later in OnExitBattleOk.
    /// </summary>
    void OnClickClose()
    {
        if (!_openFellowGetPage && !_closing)
        {
            DisableAllEffect();

            _closing = true;

            BattleShareData.QuitBattleByLua();
        }
    }

    /// <summary>
    /// The device back button follows the same guarded close path as a tap on the background.
    /// </summary>
    public override void NotifyDeviceBackClicked()
    {
        OnClickClose();
    }


    /// <summary>
    /// Called once battle exit is confirmed; this is the only place where the page closes.
    /// </summary>
    private void OnExitBattleOk(CoreEvent evt)
    {
        Close();
    }
}
