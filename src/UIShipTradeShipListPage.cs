/*
 * Lists the local player's unlocked ships, leaving out the one already set as the trade ship, so
 * the player can pick a ship for trade transport. InitializePage caches the player and trade data,
 * hides the template row, wires the close button, then clones the template once per listed ship.
 * Choosing a row looks the ship up by ShipID, stores it as the trade ship, announces the change
 * and closes the page.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIShipTradeShipListPage : UIBasePage
{
    private LocalPlayerInfoData mLocal;
    private ShipTradeData mShipTrade;     //船运数据

	private GameObject mShipInstance;     //船只物体实例
	
	public static UIBasePage Creator()              //该方法必不可少
	{
        UIShipTradeShipListPage page = UIManager.Instance.gameObject.AddComponent<UIShipTradeShipListPage>();
        page.PageID = UIPageIDs.PID_SHIP_TRADE_ADD_SHIP_LIST;                   //[1]必选字段，ID
        page.IsLoadFromResource = false;

        page.IsTop = true;                     //[2]必选字段，是否在最上层
        page.IsShow3DBackground = false;              //[3]非必选字段，设置背景是否显示，如果不显示将隐藏MainPlayer
        page.IsAutoDispose = true;                    //[4]非必选字段，AutoDisable后自动释放Page

        page.PageAnimInType = UIPageAnimType.UPAT_ALPHA_OPACITY;
        page.PageAnimOutType = UIBasePage.ANIM_FADEOUT;

        //[5]必选字段，配置资源
        page.StrAssetBundle = new string[]{"ui/ship:ShipListUIPage"};

        return page;
    }

    //打开界面时传入的参数
    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    //设置界面信息
    public override void InitializePage()
    {
        base.InitializePage();

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mShipTrade = mLocal.Ship.ShipTrade;

		//船只物体实例
		mShipInstance = FindElementGo("ShipListUIPage/ImgFrame/Mask/List/Item");
		// The template stays hidden so that only the clones show; each clone is activated once its
		// fields are filled.
		DisActiveGo(mShipInstance);
		
		//关闭按钮
		var btnClose = FindElement<Button>("ShipListUIPage/ImgFrame/BtnClose");
		AddButtonEventListener(btnClose, OnClickClose);

        // This must come after mLocal, mShipTrade and mShipInstance are set, because FillShipList
        // reads all three.
        FillShipList();
    }

    //填充界面内容
    public override void FillContent()
    {
        base.FillContent();

        Show();
    }

    public override void Dispose()
    {
        // Returning early keeps a second Dispose call from running the base cleanup again.
        if (IsDisposed)
        {
            return;
        }

		mShipInstance = null;
        mLocal = null;
        mShipTrade = null;

        base.Dispose();
    }

	/******************************************   监听   *****************************/

    //关闭按钮
    private void OnClickClose()
    {
		Close(null);
    }

    private void FillShipList()
    {
        var shipList = mLocal.Ship.UnlockShips;
        for (int i = 0; i < shipList.Count; i++)
        {
            // When no trade ship is set yet, every unlocked ship is listed.
            if (mShipTrade.TradeShip != null && shipList[i].ShipID == mShipTrade.TradeShip.ShipID)
            {
                continue;
            }
            GameObject go = GameObject.Instantiate(mShipInstance);
            // The suffix is the index in the full list, so a skipped ship leaves a gap in the
            // clone names.
            go.name = mShipInstance.name + i;
            go.transform.SetParent(mShipInstance.transform.parent);
            go.transform.localScale = Vector3.one;

            Button channel = FindElement<Button>(go, "GrpShip");
            channel.name = shipList[i].ID.ToString();
            // ShipID is boxed here and cast back with (int) in OnChooseShip.
            object param = shipList[i].ShipID;
            AddButtonEventListener(channel, OnChooseShip, param);

            FillText(FindElement<Text>(channel.gameObject, "ImgInfo/Level"), "Lv" + shipList[i].ShipLevel);
            FillText(FindElement<Text>(channel.gameObject, "ImgInfo/Name"), shipList[i].Name);
            UIUtility.FillIcon(shipList[i], FindElement<Image>(channel.gameObject, "ImgFellow"));
            // WeightAddScale counts in ten-thousandths: weight 100, add 20 and scale 500 give
            // (100+20)*1.05 = 126.
            FillText(FindElement<Text>(channel.gameObject, "Weight/Amount"), ((int)((shipList[i].Weight + mShipTrade.WeightAddValue) * (1 + mShipTrade.WeightAddScale / 10000f))));
            FillText(FindElement<Text>(channel.gameObject, "Speed/Amount"), (shipList[i].Speed));

            ActiveGo(go);
        }
    }

    //选择当前船只
    private void OnChooseShip(object param)
    {
        ShipItem item = mLocal.Ship.GetShipItemByShipID((int)param);
        // If no ship matches, nothing changes and the page stays open.
        if (item != null)
        {
            mShipTrade.TradeShip = item;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.EGE_SHIP_TRADE_TRANSPORT_REFRESH, 0));
			Close(null);
        }
    }
}
