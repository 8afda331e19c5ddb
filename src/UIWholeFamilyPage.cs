/*
 * Builds a page that lays out the player's owned fellows in four camp tabs (pirate, navy, curse,
 * legend) and can share a screenshot of the page to WeChat. InitOpenParam takes the fellow
 * inventory, sorts it and splits it into four lists by FellowCampID. InitializePage then caches
 * the UI nodes, wires the buttons and opens the pirate tab. Each tab fill shows its group, lights
 * the node named "Fellow<ID>" for each fellow in that camp that has a node, and sends one batched
 * unlock request through the book data for fellows the player record does not report through
 * HasFamily. The share path hides the menus, shows an info panel, renders the UI camera into a
 * texture, writes a JPEG and passes its path to the share SDK.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
/// <summary>
/// Its state is filled in stages. InitOpenParam builds the camp lists, InitializePage caches nodes
/// and opens the first tab, and FillContent attaches an effect to mRoot, so InitializePage must run
/// before FillContent. Dispose clears the references and the event listener.
/// </summary>
public class UIWholeFamilyPage : UIBasePage                                                                                 
{
    //--------------------------初始化-------------------------
    private GameObject mRoot;
    private FellowData mFellowData;                                                                                         //英雄数据类
    /// <summary>
    /// Sorted inventory list from GetAllFellow. It is only read once, to fill the four camp lists.
    /// </summary>
    private List<PlayerActor> mPlayers;                                                                                     //英雄集合
    /// <summary>
    /// The four camp lists are appended to once in FillFellowsByType and keep the inventory order.
    /// </summary>
    private List<PlayerActor> mPiratePlayers;                                                                               //海盗英雄集合
    private List<PlayerActor> mNavyPlayers;                                                                                 //海军英雄集合
    private List<PlayerActor> mCursePlayers;                                                                                //诅咒英雄集合
    private List<PlayerActor> mHistoryPlayers;                                                                              //传奇英雄集合
    /// <summary>
    /// Each flag is false until the matching Fill*Part has run once. It gates the layered born
    /// effect on fellows not yet registered. This class only ever sets these flags to true.
    /// </summary>
    private bool mHasShowPirate;                                                                                            //是否已经显示过海盗阵营
    private bool mHasShowNavy;                                                                                              //是否已经显示过海军阵营
    private bool mHasShowCurse;                                                                                             //是否已经显示过诅咒阵营
    private bool mHasShowHistory;                                                                                           //是否已经显示过传奇阵营
    /// <summary>
    /// Obtained with an "as" cast, so it is null when the player's Book is not a BookData. It is
    /// used only to send unlock requests.
    /// </summary>
    private BookData mBook;
    /// <summary>
    /// Set to true during a tab fill when any fellow in that camp lacks a family entry. Cleared at
    /// the start of every tab fill, and by OnUnlockWholeFamily when the event carries OrderExist.
    /// </summary>
    private bool RequestActive;
    /// <summary>
    /// Replaced with a new list on every tab fill, so it only ever holds the IDs for the camp being
    /// shown.
    /// </summary>
    private List<int> ActiveFellowList;
    private List<string> NotHaveHistoryFellowName;
    private bool StartActiveEffect;
    private HeroPlayerActor mCurActor;
    //----------------初始化按钮--------------------
    //按钮部分
    private GameObject mGrpBtn;                                                                                             //按钮部分的按钮设定父节点
    /// <summary>
    /// Parent of the four camp groups. Fellow nodes are found under it by the path
    /// "Grp&lt;Camp&gt;/Fellow&lt;ID&gt;".
    /// </summary>
    private GameObject mGrpWholeFamily;
    /// <summary>
    /// Each tab image is swapped between the "handbook_btn_lan" sprite when selected and
    /// "handbook_btn_an" when not.
    /// </summary>
    private Image mBtnPirateImage;                                                                                          //海盗英雄分页的按钮
    private Image mBtnNavyImage;                                                                                            //海军英雄分页的按钮
    private Image mBtnCurseImage;                                                                                           //诅咒英雄分页的按钮
    private Image mBtnHistoryImage;                                                                                         //传奇英雄分页的按钮

    private GameObject mGrpPirate;
    private GameObject mGrpNavy;
    private GameObject mGrpCurse;
    private GameObject mGrpHistory;

    /// <summary>
    /// Each tab has a textYes and a textNo node, and exactly one of the pair is active. The
    /// selected tab shows textYes and the others show textNo.
    /// </summary>
    private GameObject mBtnPirateTextYes;                                                                                   //海盗英雄分页的按钮字体显示
    private GameObject mBtnNavyTextYes;                                                                                     //海军英雄分页的按钮字体显示
    private GameObject mBtnCurseTextYes;                                                                                    //诅咒英雄分页的按钮字体显示
    private GameObject mBtnHistoryTextYes;                                                                                  //传奇英雄分页的按钮字体显示

    private GameObject mBtnPirateTextNo;                                                                                    //海盗英雄分页的按钮字体隐藏
    private GameObject mBtnNavyTextNo;                                                                                      //海军英雄分页的按钮字体隐藏
    private GameObject mBtnCurseTextNo;                                                                                     //诅咒英雄分页的按钮字体隐藏
    private GameObject mBtnHistoryTextNo;                                                                                   //传奇英雄分页的按钮字体隐藏

    private Transform GrpTran;                                                                                              //特效挂载父节点
    //---------------分享部分
     private LocalPlayerInfoData mLocalPlayer;                                                                              //二维码链接, 用户昵称，用户头像
     /// <summary>
     /// True while OnClickGrpBg has the tab parts and top menu shown. It starts false because
     /// InitializePage hides the top menu.
     /// </summary>
     private bool TopMenuShow;                                                                                              //头部参数
     /// <summary>
     /// When true, FillSharePart shows the channel's QR-code sprite in the share panel. Otherwise
     /// it shows the player's portrait.
     /// </summary>
     private bool erweimaShow;
     /// <summary>
     /// Sorting order taken from the open parameters. A value of zero or less leaves the base
     /// SortingOrder unchanged.
     /// </summary>
     private int sortingOrder;
    //-----------------------------------------------

    public static UIBasePage Creator()                                                                                      //场景初始化
    {
        // The page component is added to the UI manager's own game object, not to the loaded
        // prefab.
        UIWholeFamilyPage mSelf = UIManager.Instance.gameObject.AddComponent<UIWholeFamilyPage>();                          //挂载脚本到指定对象上
        mSelf.PageID = UIPageIDs.PAGE_ID_WHOLE_FAMILY;                                                                                               //ID设定
        mSelf.IsLoadFromResource = false;                                                                                   //是否有其余资源加载
        mSelf.IsTop = true;
        // Reads IsResidentPage as the base class has it at this point, so a resident page is not
        // auto-disposed.
        mSelf.IsAutoDispose = !mSelf.IsResidentPage;                                                                        //是否自动释放
        mSelf.IsShow3DBackground = false;                                                                                   //是否有3D的背景
        mSelf.PageAnimInType = UIBasePage.ANIM_SCALEIN;                                                 //动画播放设定
        mSelf.PageAnimOutType = UIBasePage.ANIM_NO;
        // The part after the colon matches the root name "WholeFamilyUIPage" that every node path
        // in InitializePage starts from.
        mSelf.StrAssetBundle = new string[] { "ui/fellow:WholeFamilyUIPage" };
        return mSelf;
    }

    public override void InitOpenParam()                                                                                    //初始化界面信息
    {
        base.InitOpenParam();
        // OpenPara may be null or lack the key. In that case sortingOrder stays 0, and
        // InitializePage keeps the base SortingOrder.
        if (OpenPara != null && OpenPara.HasField("sortingOrder"))
        {
            // The numeric field is cast to int, so any fractional part is dropped, for example
            // 12.9 becomes 12.
            sortingOrder = (int)OpenPara["sortingOrder"].n;
        }
        mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;                                                 //英雄数据类获取
        mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;                                                                //玩家数据类获取
        // Sorting happens before GetAllFellow, so each camp list inherits the order the sorted
        // inventory returns.
        mFellowData.Sort();                                                                                             //英雄按品质排序
        mPlayers = mFellowData.GetAllFellow();                                                                          //获取所有英雄
        // The lists are recreated here before FillFellowsByType appends to them, so calling
        // InitOpenParam again does not duplicate fellows.
        mPiratePlayers = new List<PlayerActor>();                                                                       //初始化海盗
        mNavyPlayers = new List<PlayerActor>();                                                                         //初始化海军
        mCursePlayers = new List<PlayerActor>();                                                                        //初始化诅咒
        mHistoryPlayers = new List<PlayerActor>();                                                                      //初始化传奇
        FillFellowsByType();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Dispose removes this same handler, so the add and the remove must stay paired if the
        // event type or method changes.
        EventMgr.Instance.AddEventListener(CoreEventType.Book_UnlockWholeFamily_Success, OnUnlockWholeFamily);          //激活新英雄事件监听
        mRoot = FindElementGo("WholeFamilyUIPage");                                                                  //获取UI根节点
        // May be null if the player's Book is not a BookData, and the tab fills call
        // RequestUnlockWholeFamily on it.
        mBook = GameMgr.Instance.LocalPlayerInfo.Book as BookData;                                                      //激活数据类
//-----------上下导航栏初始化
        GameObject mTopMenu = FindElementGo("WholeFamilyUIPage/TopMenu");
        // The menu is set up here but hidden further down, so the page opens without its top menu.
        InitMenu(mTopMenu);
//---------------------------------------------------
//-------------父节点获取
        GrpTran = this.FindElement<Transform>("WholeFamilyUIPage/GrpChangeFrame/GrpBtn");
        mGrpBtn = FindElementGo("WholeFamilyUIPage/GrpChangeFrame/GrpBtn");
        mGrpWholeFamily = FindElementGo("WholeFamilyUIPage/GrpChangeFrame/GrpWholeFamily");
//-------------按钮相关组件获取
        mBtnPirateImage = this.FindElement<Image>(mGrpBtn, "BtnPiratePart/BtnPirate");
        mBtnNavyImage = this.FindElement<Image>(mGrpBtn, "BtnNavyPart/BtnNavy");
        mBtnCurseImage = this.FindElement<Image>(mGrpBtn, "BtnCursePart/BtnCurse");
        mBtnHistoryImage = this.FindElement<Image>(mGrpBtn, "BtnHistoryPart/BtnHistory");
//--------阵营父节点获取
        mGrpPirate = FindElementGo(mGrpWholeFamily, "GrpPirate");
        mGrpNavy = FindElementGo(mGrpWholeFamily, "GrpNavy");
        mGrpCurse = FindElementGo(mGrpWholeFamily, "GrpCurse");
        mGrpHistory = FindElementGo(mGrpWholeFamily, "GrpHistory");
//--------按钮文字设定
        mBtnPirateTextYes = FindElementGo(mGrpBtn, "BtnPiratePart/BtnPirate/textYes");
        mBtnNavyTextYes = FindElementGo(mGrpBtn, "BtnNavyPart/BtnNavy/textYes");
        mBtnCurseTextYes = FindElementGo(mGrpBtn, "BtnCursePart/BtnCurse/textYes");
        mBtnHistoryTextYes = FindElementGo(mGrpBtn, "BtnHistoryPart/BtnHistory/textYes");

        mBtnPirateTextNo = FindElementGo(mGrpBtn, "BtnPiratePart/BtnPirate/textNo");
        mBtnNavyTextNo = FindElementGo(mGrpBtn, "BtnNavyPart/BtnNavy/textNo");
        mBtnCurseTextNo = FindElementGo(mGrpBtn, "BtnCursePart/BtnCurse/textNo");
        mBtnHistoryTextNo = FindElementGo(mGrpBtn, "BtnHistoryPart/BtnHistory/textNo");

        // This starting text state matches the pirate tab being selected. OnClickPirate repeats it
        // further down.
        ActiveGo(mBtnPirateTextYes);
        ActiveGo(mBtnNavyTextNo);
        ActiveGo(mBtnCurseTextNo);
        ActiveGo(mBtnHistoryTextNo);
        DisActiveGo(mBtnPirateTextNo);
        DisActiveGo(mBtnNavyTextYes);
        DisActiveGo(mBtnCurseTextYes);
        DisActiveGo(mBtnHistoryTextYes);
//----------默认不显示,后面依次显示
        DisActiveGo(mGrpPirate);
        DisActiveGo(mGrpNavy);
        DisActiveGo(mGrpCurse);
        DisActiveGo(mGrpHistory);
//--------------------------------------------------
//-------------------上部标签初始化--------------------
        if (sortingOrder > 0)
        {
            SortingOrder = sortingOrder;
        }
        //关闭按钮初始化
        Button BtnClose = this.FindElement<Button>(mTopMenu, "BtnBack");                                            //获取上部关闭按钮
        AddButtonEventListener(BtnClose, OnClickClose);                                                             //关闭按钮监听

        //背景按钮初始化
        Button mBtnGrpBg1 = this.FindElement<Button>(mGrpWholeFamily, "GrpPirate");
        AddButtonEventListener(mBtnGrpBg1, OnClickGrpBg);                                                           //监听点击阵营背景则关闭按钮与下部菜单栏
        Button mBtnGrpBg2 = this.FindElement<Button>(mGrpWholeFamily, "GrpNavy");
        AddButtonEventListener(mBtnGrpBg2, OnClickGrpBg);                                                           //监听点击阵营背景则关闭按钮与下部菜单栏
        Button mBtnGrpBg3 = this.FindElement<Button>(mGrpWholeFamily, "GrpCurse");
        AddButtonEventListener(mBtnGrpBg3, OnClickGrpBg);                                                           //监听点击阵营背景则关闭按钮与下部菜单栏
        Button mBtnGrpBg4 = this.FindElement<Button>(mGrpWholeFamily, "GrpHistory");
        AddButtonEventListener(mBtnGrpBg4, OnClickGrpBg);                                                           //监听点击阵营背景则关闭按钮与下部菜单栏

        //海盗按钮初始化
        Button mBtnPirate = this.FindElement<Button>(mGrpBtn, "BtnPiratePart/BtnPirate");
        AddButtonEventListener(mBtnPirate, OnClickPirate);                                                          //监听点击海盗按钮则切换海盗页面 

        //海军按钮初始化
        Button mBtnNavy = this.FindElement<Button>(mGrpBtn, "BtnNavyPart/BtnNavy");
        AddButtonEventListener(mBtnNavy, OnClickNavy);                                                              //监听点击海军按钮则切换海军页面 

        //诅咒按钮初始化
        Button mBtnCurse = this.FindElement<Button>(mGrpBtn, "BtnCursePart/BtnCurse");
        AddButtonEventListener(mBtnCurse, OnClickCurse);                                                            //监听点击诅咒按钮则切换诅咒页面 

        //传奇按钮初始化
        Button mBtnHistory = this.FindElement<Button>(mGrpBtn, "BtnHistoryPart/BtnHistory");
        AddButtonEventListener(mBtnHistory, OnClickHistory);                                                        //监听点击传奇按钮则切换传奇页面 

        //图鉴按钮初始化
        Button mBtnBook = this.FindElement<Button>(mGrpBtn, "BtnBookPart/BtnBook");
        AddButtonEventListener(mBtnBook, OnClickBook);                                                         //监听点击返回按钮直接返回上一界面

        Button mBtnShareWeChat = this.FindElement<Button>(mGrpBtn, "BtnSharePart/BtnWechat");
        AddButtonEventListener(mBtnShareWeChat, OnClickWeChat);                                               //监听点击微信则进行分享

        Button mBtnShareWeibo = this.FindElement<Button>(mGrpBtn, "BtnSharePart/BtnWeibo");
        AddButtonEventListener(mBtnShareWeibo, OnClickWeibo);                                                 //监听点击微博则进行分享

        // The top menu is hidden and the flag is cleared together, so the first background tap
        // takes the showing branch of OnClickGrpBg.
        DisActiveGo(mTopMenu);
        TopMenuShow = false;

        int channelId = int.Parse(GameMgr.Instance.GetChannelId());
        // Opens the pirate tab on its first visit, which plays the layered born effects and may
        // send an unlock request. The camp lists from InitOpenParam must already be filled.
        OnClickPirate();
        // The share panel text is filled once here, so the name and power reflect the player's
        // state when the page was initialized.
        FillSharePart();
    }

    /// <summary>
    /// Each fellow is compared against four camp values in turn, and a fellow with any other camp
    /// ID lands in no list. Example: camps Pirate, Pirate, Marines, Legend and one other value give
    /// pirate 2, navy 1, curse 0, legend 1, and the fifth fellow is dropped. The method only
    /// appends, so it relies on freshly created lists.
    /// </summary>
    private void FillFellowsByType()                                                                                        //根据枚举类型对英雄进行分类
    {
        for (int i = 0; i < mPlayers.Count; i++)
        {
            if (mPlayers[i].FellowCampID == (int)CommDefineEx.eFellowCamp.Pirate)
            {
                mPiratePlayers.Add(mPlayers[i]);
            }
            else if (mPlayers[i].FellowCampID == (int)CommDefineEx.eFellowCamp.Marines)
            {
                mNavyPlayers.Add(mPlayers[i]);
            }
            else if (mPlayers[i].FellowCampID == (int)CommDefineEx.eFellowCamp.Curse)
            {
                mCursePlayers.Add(mPlayers[i]);
            }
            else if (mPlayers[i].FellowCampID == (int)CommDefineEx.eFellowCamp.Legend)
            {
                mHistoryPlayers.Add(mPlayers[i]);
            }
        }
        Log.d("海盗英雄有{0}名，海军有{1}名，诅咒有{2}名，传奇有{3}名", mPiratePlayers.Count, mNavyPlayers.Count, mCursePlayers.Count, mHistoryPlayers.Count);
    }

//---------按钮点击逻辑----------------------------
    private void OnClickPirate()                                                                                            //点击海盗分页切换按钮
    {
        // Marks the pirate tab as selected by giving it the "lan" sprite and its textYes, while
        // the other three get "an" and textNo. Then it fills the pirate group. The other three
        // handlers repeat this pattern, so adding a tab means updating all four.
        FillImage(mBtnPirateImage, "ui/comm/herolib", "handbook_btn_lan");
        FillImage(mBtnNavyImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnCurseImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnHistoryImage, "ui/comm/herolib", "handbook_btn_an");

        ActiveGo(mBtnPirateTextYes);
        ActiveGo(mBtnNavyTextNo);
        ActiveGo(mBtnCurseTextNo);
        ActiveGo(mBtnHistoryTextNo);

        DisActiveGo(mBtnPirateTextNo);
        DisActiveGo(mBtnNavyTextYes);
        DisActiveGo(mBtnCurseTextYes);
        DisActiveGo(mBtnHistoryTextYes);
        FillPiratePart();
    }

    /// <summary>
    /// Same selection pattern as OnClickPirate, with navy as the selected tab, then fills the navy
    /// group.
    /// </summary>
    private void OnClickNavy()                                                                                              //点击海军分页切换按钮
    {
        FillImage(mBtnPirateImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnNavyImage, "ui/comm/herolib", "handbook_btn_lan");
        FillImage(mBtnCurseImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnHistoryImage, "ui/comm/herolib", "handbook_btn_an");

        ActiveGo(mBtnNavyTextYes);
        ActiveGo(mBtnPirateTextNo);
        ActiveGo(mBtnCurseTextNo);
        ActiveGo(mBtnHistoryTextNo);

        DisActiveGo(mBtnNavyTextNo);
        DisActiveGo(mBtnPirateTextYes);
        DisActiveGo(mBtnCurseTextYes);
        DisActiveGo(mBtnHistoryTextYes);
        FillNavyPart();
    }

    /// <summary>
    /// Same selection pattern, with curse as the selected tab, then fills the curse group.
    /// </summary>
    private void OnClickCurse()                                                                                             //点击诅咒分页切换按钮
    {        
        FillImage(mBtnPirateImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnNavyImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnCurseImage, "ui/comm/herolib", "handbook_btn_lan");
        FillImage(mBtnHistoryImage, "ui/comm/herolib", "handbook_btn_an");

        ActiveGo(mBtnCurseTextYes);
        ActiveGo(mBtnPirateTextNo);
        ActiveGo(mBtnNavyTextNo);
        ActiveGo(mBtnHistoryTextNo);

        DisActiveGo(mBtnCurseTextNo);
        DisActiveGo(mBtnPirateTextYes);
        DisActiveGo(mBtnNavyTextYes);
        DisActiveGo(mBtnHistoryTextYes);
        FillCursePart();
    }

    /// <summary>
    /// Same selection pattern, with legend as the selected tab, then fills the legend group.
    /// </summary>
    private void OnClickHistory()                                                                                           //点击传奇分页切换按钮
    {
        FillImage(mBtnPirateImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnNavyImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnCurseImage, "ui/comm/herolib", "handbook_btn_an");
        FillImage(mBtnHistoryImage, "ui/comm/herolib", "handbook_btn_lan");

        ActiveGo(mBtnHistoryTextYes);
        ActiveGo(mBtnPirateTextNo);
        ActiveGo(mBtnNavyTextNo);
        ActiveGo(mBtnCurseTextNo);

        DisActiveGo(mBtnHistoryTextNo);
        DisActiveGo(mBtnPirateTextYes);
        DisActiveGo(mBtnNavyTextYes);
        DisActiveGo(mBtnCurseTextYes);
        FillHistoryPart();
    }

    /// <summary>
    /// Toggles the six button parts and the top menu together, based on TopMenuShow. The nodes are
    /// looked up by name on every call, so renaming these prefab nodes breaks the toggle. The tab
    /// parts are not hidden in InitializePage, so the first tap leaves them showing and activates
    /// the top menu.
    /// </summary>
    private void OnClickGrpBg()                                                                                             //监听点击阵营背景则关闭按钮与下部菜单栏
    {
        GameObject mGrpBtn1 = FindElementGo(mGrpBtn, "BtnPiratePart");
        GameObject mGrpBtn2 = FindElementGo(mGrpBtn, "BtnNavyPart");
        GameObject mGrpBtn3 = FindElementGo(mGrpBtn, "BtnCursePart");
        GameObject mGrpBtn4 = FindElementGo(mGrpBtn, "BtnHistoryPart");
        GameObject mGrpBtn5 = FindElementGo(mGrpBtn, "BtnBookPart");
        GameObject mGrpBtn6 = FindElementGo(mGrpBtn, "BtnSharePart");
        GameObject mTopMenu = FindElementGo("WholeFamilyUIPage/TopMenu");
        if (!TopMenuShow)
        {
            ActiveGo(mGrpBtn1);
            ActiveGo(mGrpBtn2);
            ActiveGo(mGrpBtn3);
            ActiveGo(mGrpBtn4);
            ActiveGo(mGrpBtn5);
            ActiveGo(mGrpBtn6);
            ActiveGo(mTopMenu);
            TopMenuShow = true;
        }
        else
        {
            DisActiveGo(mGrpBtn1);
            DisActiveGo(mGrpBtn2);
            DisActiveGo(mGrpBtn3);
            DisActiveGo(mGrpBtn4);
            DisActiveGo(mGrpBtn5);
            DisActiveGo(mGrpBtn6);
            DisActiveGo(mTopMenu);
            TopMenuShow = false;
        }
    }

    /// <summary>
    /// If the book function is open, the page closes and returns to whatever was below it.
    /// Otherwise the player sees the unlock requirement text.
    /// </summary>
    private void OnClickBook()                                                                                              //图鉴功能已开启则关闭界面，否则提示解锁条件
    {           
        
        if (UIManager.Instance.CheckFunction((int)CommDefineEx.FunctionOpenType.BookEx))
        {
            OnClickClose();
        }
        else
        {
            // The message comes from FunctionUnLockDes for the same function type that was
            // checked.
            UIManager.Instance.MessagePopUp((GameMgr.Instance.LocalPlayerInfo.FunctionOpen).FunctionUnLockDes((int)CommDefineEx.FunctionOpenType.BookEx));
        }
    }


//-------分享相关-------
    private void FillSharePart()                                                                                            //显示分享部分
    {
        // Every share panel node is reached through paths under mRoot's
        // GrpChangeFrame/GrpScreenShot/infoPart.
        Text mPlayerName = this.FindElement<Text>(mRoot, "GrpChangeFrame/GrpScreenShot/infoPart/name");
        FillText(mPlayerName, mLocalPlayer.NickName);

        Text mPlayerPower = this.FindElement<Text>(mRoot, "GrpChangeFrame/GrpScreenShot/infoPart/power");
        // The power label is a localized keyword string with FightPower appended directly after
        // it.
        FillText(mPlayerPower, KeywordsMgr.T("MSG_BOOK_POWER") + mLocalPlayer.FightPower);
        GameObject QRCode = FindElementGo(mRoot, "GrpChangeFrame/GrpScreenShot/infoPart/QRCode");
        GameObject head = FindElementGo(mRoot, "GrpChangeFrame/GrpScreenShot/infoPart/head");
        if (erweimaShow)
        {
            Image mPlayerQRcode = this.FindElement<Image>(mRoot, "GrpChangeFrame/GrpScreenShot/infoPart/QRCode");
            // int.Parse throws FormatException if the channel ID text is not numeric. For channel
            // "7", the sprite name becomes "erweima_7" in ui/comm/itemlib.
            int mChannelid = int.Parse(GameMgr.Instance.GetChannelId());
            string erweimaUrl = "erweima_" + mChannelid;
            FillImage(mPlayerQRcode, "ui/comm/itemlib", erweimaUrl);
            ActiveGo(QRCode);
            DisActiveGo(head);
        }
        else
        {
            Image mPlayerIcon = this.FindElement<Image>(mRoot, "GrpChangeFrame/GrpScreenShot/infoPart/head");
            // In the portrait branch, the QR node is hidden and the head node is shown, so only
            // one identity image appears in the capture.
            UIUtility.FillPlayerIcon(mLocalPlayer.PortraitIconID, mPlayerIcon);
            DisActiveGo(QRCode);
            ActiveGo(head);
        }
    }
    /// <summary>
    /// Shows the screenshot info panel so it is rendered into the capture. OnClickHideLogo removes
    /// it again once the JPEG has been written.
    /// </summary>
    private void OnClickShowLogo()                              //显示分享部分
    {
        GameObject mLogoShareInfo = FindElementGo(mRoot, "GrpChangeFrame/GrpScreenShot");
        ActiveGo(mLogoShareInfo);
    }
    private void OnClickHideLogo()                              //隐藏分享部分
    {
        GameObject mLogoShareInfo = FindElementGo(mRoot, "GrpChangeFrame/GrpScreenShot");
        DisActiveGo(mLogoShareInfo);
    }
    private void OnClickWeChat()                                //点击微信则进行分享
    {
        Log.d("分享至微信");
        // Toggling the menus first takes the tab buttons and top menu out of the capture; the
        // flag is set first so OnClickGrpBg always takes its hiding branch.
        TopMenuShow = true;
        OnClickGrpBg();
        OnClickShowLogo();//分享二维码
        // The capture runs as a coroutine that waits one frame, so the menu hiding and panel
        // showing above are rendered before any pixels are read.
        StartCoroutine(ShareToWeChat());
    }
    private void OnClickWeibo()                                //点击微博则进行分享
    {
        Log.d("分享至微博");
    }

    /// <summary>
    /// Renders the UI camera into a screen-sized temporary texture, waits a frame, copies the
    /// pixels into a Texture2D and encodes them as JPEG. It then writes the JPEG to persistent
    /// storage and passes the file path to the share SDK with the success and failure callbacks
    /// below.
    /// </summary>
    IEnumerator ShareToWeChat()                                //分享到微信
    {
        // The camera is found by the name "UICamera" under the UI manager's object.
        Camera uiCamera = UIUtility.GetComponentByPath<Camera>(UIManager.Instance.gameObject, "UICamera");
        //这里直接赋null 会导致之前的renderTexture一直不能释放 因此先释放在赋值
        if (uiCamera.targetTexture != null)                                                         //显存中有数据则释放
        {
            RenderTexture oldTexture = uiCamera.targetTexture;
            uiCamera.targetTexture = null;
            RenderTexture.ReleaseTemporary(oldTexture);
        }

        Log.d("Screenwidth:{0},ScreenHeight:{1}", Screen.width, Screen.height);

        RenderTexture targetTexture = RenderTexture.GetTemporary(Screen.width, Screen.height, 24, RenderTextureFormat.Default);    //借用了屏幕大小的RT 不会产生内存碎片
        DontDestroyOnLoad(targetTexture);
        uiCamera.targetTexture = targetTexture;
        yield return 1;                                                                                                                 //让逻辑等待渲染完成 因为renderTexture换为mainTexture是发生在渲染的时候

        RenderTexture prev = RenderTexture.active;
        // ReadPixels copies from whichever RenderTexture is active, so the capture target must be
        // made active first.
        RenderTexture.active = targetTexture;
        // ARGB32 with no mipmaps, sized to the render texture, so ReadPixels can copy the full
        // frame starting at the origin.
        Texture2D img = new Texture2D(targetTexture.width, targetTexture.height, TextureFormat.ARGB32, false);
        img.ReadPixels(new Rect(0, 0, targetTexture.width, targetTexture.height), 0, 0);                                                //得到屏幕中的图片并且做成Texture2D
        RenderTexture.ReleaseTemporary(targetTexture);                                                                                  //截图完成后显存中屏幕大小的RenderTexture还有一份 需要释放掉
        // Clearing the target sends the UI camera back to rendering to the screen.
        uiCamera.targetTexture = null;
        byte[] bytes = img.EncodeToJPG();
        // A fixed subfolder under Application.persistentDataPath, created on first use.
        string imgParentPath = string.Format("{0}/{1}", Application.persistentDataPath, "主干服");
        if (!System.IO.Directory.Exists(imgParentPath))                                                                                 //jpg图像保存到本地
        {
            System.IO.Directory.CreateDirectory(imgParentPath);
        }

        // FileMode.Create overwrites demoImg.jpg on each share, so only the latest capture is kept
        // on disk.
        System.IO.FileStream file = System.IO.File.Open(imgParentPath + "/demoImg.jpg", System.IO.FileMode.Create);
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(file);
        writer.Write(bytes);
        file.Close();
        // The Texture2D is no longer needed once its bytes are encoded, so it is destroyed right
        // away.
        Object.DestroyImmediate(img);

        // The info panel is hidden after the file is written, but the menus stay hidden until the
        // background is tapped again.
        OnClickHideLogo();

        // The platform key "Weixin" and the type "image" are passed to the SDK along with the
        // saved JPEG path.
        string platform = "Weixin";
        TpSdk.ShareData data = new TpSdk.ShareData();
        data.imagePath = imgParentPath + "/demoImg.jpg";
        data.type = "image";
        TpSdk.TpSdkTools.Instance.Share(platform, data, sendSuccess, sendFail);                                             //传入参数进行分享
    }
    /// <summary>
    /// Called by the SDK on success. It logs the returned content at error level and shows a
    /// confirmation popup.
    /// </summary>
    private void sendSuccess(string content)                                                                                //分享成功后提示
    {
        Log.e("sendSuccess,content:{0}", content);
        UIManager.Instance.MessagePopUp("分享成功");
    }
    /// <summary>
    /// Called by the SDK on failure, with the same logging and a failure popup.
    /// </summary>
    private void sendFail(string content)                                                                                   //分享失败后提示
    {
        Log.e("sendFail,content:{0}", content);
        UIManager.Instance.MessagePopUp("分享失败");
    }
//-------分享相关-------
//---------按钮点击逻辑----------------------------

    //-------分页显示刷新--------
    private void FillPiratePart()                                                                                           //海盗阵营处理
    {
        // Shows only the pirate group. For each pirate fellow, it activates the node
        // "GrpPirate/Fellow<ID>" if it exists, collects the IDs that HasFamily reports false, and
        // requests them in one call. Example: fellows 101 and 102, where only 101 is registered,
        // give ActiveFellowList [102] and one request.
        ActiveGo(mGrpPirate);
        DisActiveGo(mGrpNavy);
        DisActiveGo(mGrpCurse);
        DisActiveGo(mGrpHistory);

        RequestActive = false;
        ActiveFellowList = new List<int>();

        for (int i = 0; i < mPiratePlayers.Count; i++)
        {
            int mFellowID = mPiratePlayers[i].ID;
            string mFellowName = "Fellow" + mFellowID;
            GameObject mGrpPirateFellow = FindElementGo(mGrpWholeFamily, "GrpPirate/" + mFellowName);

            // A fellow without a matching node in the prefab is skipped for activation and
            // tinting, but it is still checked against HasFamily below.
            if (mGrpPirateFellow != null)                                                                                   //激活状态区分
            {
                ActiveGo(mGrpPirateFellow);
                Log.d("{0}已经激活", mPiratePlayers[i].Name);
                Image GrpPirateFellow = mGrpPirateFellow.GetComponent<Image>();
                GrpPirateFellow.color = new Color(1, 1, 1, 255);
            }

            // Each visit rebuilds the list from HasFamily, so a fellow still reported missing is
            // requested again on the next visit to this tab.
            if (!mLocalPlayer.HasFamily(mFellowID))
            { 
                RequestActive = true;
                ActiveFellowList.Add(mFellowID);

                // The born effect with sorting order SortingOrder + 99 plays on unregistered
                // fellows only during the first pirate visit. Later visits show no effect for
                // them.
                if (!mHasShowPirate)
                {
                    EffectUtility.Instance.ShowEffectNewSync(mGrpPirateFellow, EffectCfg, "EFX_WholeFamilyUIPage_Born_Prefab", SortingOrder + 99, true);
                }
            }
            else
            {
                // Registered fellows get the born effect through the shorter overload on every
                // visit.
                EffectUtility.Instance.ShowEffectNewSync(mGrpPirateFellow, EffectCfg, "EFX_WholeFamilyUIPage_Born_Prefab");
            }                       
        }

        // The list is non-empty exactly when RequestActive was set in the loop, so at most one
        // batched request goes out per visit.
        if (RequestActive == true && ActiveFellowList.Count != 0)
        {
            mBook.RequestUnlockWholeFamily(ActiveFellowList);
        }
        // The flag is set after the loop, so every fellow in the first pass is treated as a first
        // visit.
        mHasShowPirate = true;
    }

    /// <summary>
    /// Same steps as FillPiratePart for the navy camp. Nodes are found under GrpNavy, and
    /// mHasShowNavy gates the first-visit effect.
    /// </summary>
    private void FillNavyPart()                                                                                             //海军阵营处理
    {
        DisActiveGo(mGrpPirate);
        ActiveGo(mGrpNavy);
        DisActiveGo(mGrpCurse);
        DisActiveGo(mGrpHistory);

        RequestActive = false;
        ActiveFellowList = new List<int>();
        for (int i = 0; i < mNavyPlayers.Count; i++)
        {
            int mFellowID = mNavyPlayers[i].ID;
            string mFellowName = "Fellow" + mFellowID;
            GameObject mGrpNavyFellow = FindElementGo(mGrpWholeFamily, "GrpNavy/" + mFellowName);

            if (mGrpNavyFellow != null)                                                                                     //激活状态区分
            {
                ActiveGo(mGrpNavyFellow);
                Log.d("{0}已经激活", mNavyPlayers[i].Name);
                Image GrpNavyFellow = mGrpNavyFellow.GetComponent<Image>();
                GrpNavyFellow.color = new Color(1, 1, 1, 255);
                
            }

            if (!mLocalPlayer.HasFamily(mFellowID))
            {
                RequestActive = true;
                ActiveFellowList.Add(mFellowID);

                if (!mHasShowNavy)
                {
                    // Layered effect only on the first navy visit for fellows HasFamily does not
                    // report.
                    EffectUtility.Instance.ShowEffectNewSync(mGrpNavyFellow, EffectCfg, "EFX_WholeFamilyUIPage_Born_Prefab", SortingOrder + 99, true);
                }
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(mGrpNavyFellow, EffectCfg, "EFX_WholeFamilyUIPage_Born_Prefab");
            }
        }

        if (RequestActive == true && ActiveFellowList.Count != 0)
        {
            // One batched request per navy visit, holding only navy IDs because the list was
            // recreated above.
            mBook.RequestUnlockWholeFamily(ActiveFellowList);
        }
        mHasShowNavy = true;
    }

    /// <summary>
    /// Same steps as FillPiratePart for the curse camp, with nodes under GrpCurse and mHasShowCurse
    /// as the first-visit gate.
    /// </summary>
    private void FillCursePart()                                                                                             //诅咒阵营处理
    {
        DisActiveGo(mGrpPirate);
        DisActiveGo(mGrpNavy);
        ActiveGo(mGrpCurse);
        DisActiveGo(mGrpHistory);
        ActiveFellowList = new List<int>();
        RequestActive = false;
        for (int i = 0; i < mCursePlayers.Count; i++)
        {
            int mFellowID = mCursePlayers[i].ID;
            string mFellowName = "Fellow" + mFellowID;
            GameObject mGrpCurseFellow = FindElementGo(mGrpWholeFamily, "GrpCurse/" + mFellowName);
            
            if (mGrpCurseFellow != null)                                                                                    //激活状态区分
            {
                ActiveGo(mGrpCurseFellow);
                Log.d("{0}已经激活", mCursePlayers[i].Name);
                Image GrpCurseFellow = mGrpCurseFellow.GetComponent<Image>();
                GrpCurseFellow.color = new Color(1, 1, 1, 255);
            }

            if (!mLocalPlayer.HasFamily(mFellowID))
            {
                RequestActive = true;
                ActiveFellowList.Add(mFellowID);

                if (!mHasShowCurse)
                {
                    EffectUtility.Instance.ShowEffectNewSync(mGrpCurseFellow, EffectCfg, "EFX_WholeFamilyUIPage_Born_Prefab", SortingOrder + 99, true);
                }
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(mGrpCurseFellow, EffectCfg, "EFX_WholeFamilyUIPage_Born_Prefab");
            }
        }

        if (RequestActive == true && ActiveFellowList.Count != 0)
        {
            // One batched request per curse visit, holding only curse IDs.
            mBook.RequestUnlockWholeFamily(ActiveFellowList);
        }
        mHasShowCurse = true;
    }

    /// <summary>
    /// Same steps as FillPiratePart for the legend camp, with nodes under GrpHistory and
    /// mHasShowHistory as the first-visit gate.
    /// </summary>
    private void FillHistoryPart()                                                                                           //传奇阵营处理
    {
        DisActiveGo(mGrpPirate);
        DisActiveGo(mGrpNavy);
        DisActiveGo(mGrpCurse);
        ActiveGo(mGrpHistory);
        RequestActive = false;
        ActiveFellowList = new List<int>();
        for (int i = 0; i < mHistoryPlayers.Count; i++)
        {
            int mFellowID = mHistoryPlayers[i].ID;
            string mFellowName = "Fellow" + mFellowID;
            GameObject mGrpHistoryFellow = FindElementGo(mGrpWholeFamily, "GrpHistory/" + mFellowName);

            if (mGrpHistoryFellow != null)                                                                                 //激活状态区分
            {
                ActiveGo(mGrpHistoryFellow);
                Log.d("{0}已经激活", mHistoryPlayers[i].Name);
                Image GrpHistoryFellow = mGrpHistoryFellow.GetComponent<Image>();
                GrpHistoryFellow.color = new Color(1, 1, 1, 255);
            }
            
            if (!mLocalPlayer.HasFamily(mFellowID))
            {
                RequestActive = true;
                ActiveFellowList.Add(mFellowID);

                if (!mHasShowHistory)
                {
                    EffectUtility.Instance.ShowEffectNewSync(mGrpHistoryFellow, EffectCfg, "EFX_WholeFamilyUIPage_Born_Prefab", SortingOrder + 99, true);
                }
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(mGrpHistoryFellow, EffectCfg, "EFX_WholeFamilyUIPage_Born_Prefab");
            }
        }

        if (RequestActive == true && ActiveFellowList.Count != 0)
        {
            // One batched request per legend visit, holding only legend IDs.
            mBook.RequestUnlockWholeFamily(ActiveFellowList);
        }
        mHasShowHistory = true;
    }
    //-------分页显示刷新--------
    private void OnUnlockWholeFamily(CoreEvent evt)                                                                         //激活特效相关
    {
        // The event data is cast to int and compared with OrderState.OrderExist. Only that value
        // clears RequestActive, and any other value leaves it unchanged.
        int mStartActiveEffect = (int)evt.Data;
        if (mStartActiveEffect == (int)OrderState.OrderExist)
        {
            RequestActive = false;
        }
    }

    /// <summary>
    /// The IsDisposed check makes repeated calls return early. Otherwise the method removes the
    /// listener added in InitializePage, drops its references, and calls base.Dispose last.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener(CoreEventType.Book_UnlockWholeFamily_Success, OnUnlockWholeFamily);
        mRoot = null;
        mFellowData = null;
        mPlayers = null;
        mPiratePlayers = null;                                                                                            //类的清空
        mNavyPlayers = null;
        mCursePlayers = null;
        mHistoryPlayers = null;
        mCurActor = null;
        
        base.Dispose();
    }

    /// <summary>
    /// Fills the top menu, shows the page, then attaches the background effect to mRoot. That
    /// effect uses the same SortingOrder + 99 offset as the first-visit born effects.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        FillTopMenu();
        Show();
        EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_WholeFamilyUIPage_Background_Prefab", SortingOrder + 99, true);        
    }

    /// <summary>
    /// The top menu is looked up again by path and passed to FillMenu. InitMenu already ran on the
    /// same node in InitializePage.
    /// </summary>
    private void FillTopMenu()                                                                                              //上部菜单标签初始化
    {
        GameObject topMenu = FindElementGo("WholeFamilyUIPage/TopMenu");
        FillMenu(topMenu);
    }

    /// <summary>
    /// Shared by the top back button and by OnClickBook when the book function is open.
    /// </summary>
    private void OnClickClose()                                                                                             //关闭按钮实现
    {
        Close();
    }
}
