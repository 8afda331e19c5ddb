/*
 * A popup page that lists ship-trade helpers and lets the player pick one as the current transport
 * actor. On initialization it registers for the help-list event. It then fills rows from the
 * cached helper list, or, when that list is null or empty, requests it from the server and shows a
 * loading animation until OnGetHelpList receives the reply. Each row is cloned from a hidden
 * template item. Choosing a row sets the current transport actor, dispatches a refresh event and
 * closes the page, and Dispose removes the listener that InitializePage added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShipTradeHelperListPage : UIBasePage
{
    private LocalPlayerInfoData mLocal;
    private ShipTradeData mShipTrade;
    private GameObject mHelperInstance;
    /// <summary>
    /// Holds the rows cloned by FillHelperList; each fill destroys and clears them first so a
    /// repeated reply does not stack duplicate rows.
    /// </summary>
    private List<GameObject> mHelperItems = new List<GameObject>();

    public static UIBasePage Creator()
    {
        var inst = UIManager.Instance.gameObject.AddComponent<UIShipTradeHelperListPage>();
        inst.PageID = UIPageIDs.PID_SHIP_TRADE_ADD_HELPER_LIST;
        inst.IsLoadFromResource = false;
        inst.IsTop = true;
        inst.IsShow3DBackground = false;
        inst.IsAutoDispose = true;
        inst.PageAnimInType = 1;
        inst.PageAnimOutType = 2;
        inst.StrAssetBundle = new string[] { "ui/ship:HelpListUIPage" };
        return inst;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;
        EventMgr.Instance.RemoveEventListener((int)EventEnum.SHIP_TRADE_SHIP_TRADE_HELP_LIST, OnGetHelpList);
        mShipTrade = null;
        mLocal = null;
        mHelperInstance = null;
        base.Dispose();
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the shared request flag after a lost connection, so a later open can pop the
        // loading animation again instead of waiting on a reply that will not come.
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.IsRequesting = false;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener((int)EventEnum.SHIP_TRADE_SHIP_TRADE_HELP_LIST, OnGetHelpList);
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mShipTrade = mLocal.Ship.ShipTrade;
        mHelperInstance = FindElementGo("HelpListUIPage/ImgFrame/Mask/List/Item");
        // The template item stays hidden; only its clones are shown.
        DisActiveGo(mHelperInstance);
        var buttonClose = FindElement<Button>("HelpListUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(buttonClose, OnClickClose);
        if (mLocal.Ship.ShipTrade.AllHelper == null || mLocal.Ship.ShipTrade.AllHelper.Count == 0)
        {
            // The loading animation is popped only when no request is already in flight, but the
            // request call below runs either way.
            if (!mShipTrade.IsRequesting) mAnimActionId = UIManager.Instance.PopupAnimLoading();
            mShipTrade.RequestShipTradeHelperList();
        }
        else
        {
            FillHelperList();
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    private void OnClickClose()
    {
        Close();
    }

    private void FillHelperList()
    {
        var helpers = mLocal.Ship.ShipTrade.AllHelper;
        var noHelp = FindElementGo("HelpListUIPage/ImgFrame/NoHelp");
        for (var j = 0; j < mHelperItems.Count; j++)
        {
            if (mHelperItems[j] != null) GameObject.Destroy(mHelperItems[j]);
        }
        mHelperItems.Clear();
        var count = 0;
        for (var i = 0; i < helpers.Count; i++)
        {
            // Skips the helper already chosen, when the current transport actor is a helper with
            // the same Cid, so it is not offered twice.
            if (mShipTrade.CurrentTransportActor.IsHelper && helpers[i].Cid == mShipTrade.CurrentTransportActor.Cid)
                continue;
            count++;
            var go = GameObject.Instantiate(mHelperInstance);
            mHelperItems.Add(go);
            // The suffix is the index in the full list, so a skipped entry leaves a gap, e.g.
            // Item0 then Item2.
            go.name = mHelperInstance.name + i;
            go.transform.SetParent(mHelperInstance.transform.parent);
            go.transform.localScale = UnityEngine.Vector3.one;
            var button = FindElement<Button>(go, "GrpHelp");
            // The Cid is the button parameter that OnChooseHelper casts back to int to look up the
            // helper.
            AddButtonEventListener(button, OnChooseHelper, helpers[i].Cid);
            FillText(FindElement<Text>(button.gameObject, "ImgInfo/Guild"), helpers[i].Type);
            FillText(FindElement<Text>(button.gameObject, "ImgInfo/Name"), helpers[i].Name);
            UIUtility.FillPlayerSpecialIcon(helpers[i].IconId, FindElement<Image>(button.gameObject, "ImgMask/ImgFellow"));
            var textFigth = FindElement<Text>(button.gameObject, "Fight/Amount");
            FillText(textFigth, helpers[i].Fighting.ToString());
            FillText(FindElement<Text>(button.gameObject, "Level"), KeywordsMgr.T("MSG_SHIP_TRADE_FRIEND_HELP_REST_TIMES") + helpers[i].RestTimes);
            ActiveGo(go);
        }
        // count includes only the rows actually shown, so NoHelp also appears when the only helper
        // is the one skipped above.
        if (count == 0)
        {
            ActiveGo(noHelp);
        }
        else
        {
            DisActiveGo(noHelp);
        }
    }

    private void OnChooseHelper(System.Object param)
    {
        mShipTrade.CurrentTransportActor = mLocal.Ship.ShipTrade.GetHelperItemByID((int)param);
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.SHIP_TRADE_REFRESH_INFO, 0));
        Close();
    }

    private void OnGetHelpList(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // Event data 0 means success; any other value is handed on as a server error code, and the
        // list is left as it was.
        if ((int)evt.Data == 0)
        {
            FillHelperList();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
