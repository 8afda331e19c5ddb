/*
 * A page where the player searches for and snatches a fragment from enemies, shows up to five
 * enemies with their hero lineups, and tracks lucky-star progress out of 100. On opening it
 * records the current fragment ID, subscribes to three events and wires its buttons; FillContent
 * then requests enemy data, and OnEnemyDataEvt fills the grid once the reply arrives. The search
 * buttons check energy, clear CanSearch and send a request; OnSearchEvt either refreshes the page
 * or marks it to close once a fragment is obtained, and opens a reward page on success. Show
 * re-enables searching after a one-second delay, or closes the page when NeedClose is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class UISnatchPage : UIBasePage
{
    /// <summary>
    /// Number of enemy slots (GrpFellow0..4) and of hero slots in the detail panel (BtnFellow0..4);
    /// enemies or heroes beyond this count are never shown.
    /// </summary>
    private const int MaxEnemyNum = 5;

    private LocalPlayerInfoData mPlayerData;
    private GameObject mRoot;
    private GameObject GridContent;
    private GameObject GrpEnemyInfo;
    /// <summary>
    /// Fragment ID read once when the page opens and passed to every search and battle request from
    /// this page.
    /// </summary>
    private int mCurFragmentID;
    private bool mbFrombattle = false;   //是否从战斗返回
    /// <summary>
    /// Set by OnSearchEvt when a fragment has been obtained; the next Show then closes the page
    /// instead of re-enabling search.
    /// </summary>
    private bool NeedClose = false;

    /// <summary>
    /// Gate against duplicate search requests: cleared when a request is sent, and restored only by
    /// a server error in OnSearchEvt or by SetCanSearch one second after Show.
    /// </summary>
    private bool CanSearch = true;

    public UISnatchPage()
    {

    }

    /// <summary>
    /// Factory that adds the page as a component on the UIManager object and configures it to load
    /// from its asset bundle rather than from Resources, slide in from the left and dispose itself
    /// automatically.
    /// </summary>
    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.gameObject.AddComponent<UISnatchPage>();

        ui.PageID = UIPageIDs.PAGE_ID_SNATCH;
        ui.IsLoadFromResource = false;
        ui.IsAutoDispose = true;
        ui.IsTop = true;
        ui.PageAnimInType = (int)UIBasePage.ANIM_LEFTIN;
        ui.PageAnimOutType = (int)EnumPageAnimOut.MidToLeft;
        ui.IsShow3DBackground = false;
        ui.StrAssetBundle = new string[] { "ui/treasure:RobTreasureUIPage" };
        return ui;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // Copied into an int at open time, so later changes to SnatchMgr.CurFragment do not affect
        // this page instance.
        mCurFragmentID = GameMgr.Instance.LocalPlayerInfo.SnatchMgr.CurFragment;
        // Only the presence of the "frombattle" key matters; its value is ignored.
        if (OpenPara != null && OpenPara.HasField("frombattle"))
        {
            mbFrombattle = true;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // These three listeners are removed in Dispose; the two lists must stay in step, or events
        // would call into a disposed page.
        EventMgr.Instance.AddEventListener(EventID.EventSnatchData, OnEnemyDataEvt);
        EventMgr.Instance.AddEventListener(EventID.EventSnatchResult, OnSearchEvt);
        EventMgr.Instance.AddEventListener(EventID.EventMenuActivity, OnMenuFreshEvt);

        mRoot = FindElementGo("RobTreasureUIPage");
        mPlayerData = GameMgr.Instance.LocalPlayerInfo;

        // get element
        GridContent = FindElementGo(mRoot, "AnimeMidRect/GrpMid/GridContent");
        // Kept hidden until enemy data arrives; FillEnemyInfo activates it.
        UIBasePage.DisActiveGo(GridContent);
        GrpEnemyInfo = FindElementGo(mRoot, "GrpEnemyInfo");

        // set Listener
        Button btn = null;
        btn = FindElement<Button>(mRoot, "AnimeMidRect/GrpUp/BtnOne");
        AddButtonEventListener(btn, OnClickSearchOne);

        btn = FindElement<Button>(mRoot, "AnimeMidRect/GrpUp/BtnTen");
        AddButtonEventListener(btn, OnClickSearchTen);

        btn = FindElement<Button>(mRoot, "TopMenu/BtnBack");
        AddButtonEventListener(btn, OnClickClose);

        btn = FindElement<Button>(GrpEnemyInfo, "BtnClose");
        AddButtonEventListener(btn, OnClickCloseEnemyInfo);

        // The "take" image is made clickable: raycasts are enabled, an existing Button is reused
        // after its old listeners are cleared or a new one is added, and a click shows item info
        // for the HoardItem type.
        Image img = FindElement<Image>(mRoot, "AnimeMidRect/GrpUp/take/Image");
        if (img != null)
        {
            img.raycastTarget = true;
        }
        btn = img.GetComponent<Button>();
        if (btn == null && img != null)
        {
            btn = img.gameObject.AddComponent<Button>();
        }
        else
        {
            RemoveAllButtonListeners(btn);
        }

        AddButtonEventListener(btn, delegate(Button b) { OnCilckShowItemInfo(b, (int)EnumItemType.HoardItem); });

        for (int i = 0; i < MaxEnemyNum; i++)
        {
            int index = i;
            // The BtnGo in slot i starts a snatch against enemy i; the slot index reaches
            // OnClickSnatchEnemy as a boxed object.
            btn = FindElement<Button>(GridContent, string.Format("GrpFellow{0}/BtnGo", i));
            AddButtonEventListener(btn, OnClickSnatchEnemy, index);
        }

        for (int i = 0; i < MaxEnemyNum; i++)
        {
            int index = i;
            // Clicking an enemy portrait opens the detail panel for that slot.
            btn = FindElement<Button>(GridContent, string.Format("GrpFellow{0}/ImgMask/ImgSkill", i));
            AddButtonEventListener(btn, OnClickEnemy, index);
        }

        // 顶部menu
        GameObject topmenuGo = FindElementGo(mRoot, "TopMenu");
        InitMenu(topmenuGo);
    }

    // DATA
    public override void FillContent()
    {
        base.FillContent();

        this.FillTopMenu();

        // The request is asynchronous: the page is shown before the data arrives, and the grid is
        // filled later in OnEnemyDataEvt.
        mPlayerData.SnatchMgr.RequestEnemyData();

        this.Show();
        int endpopid = GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage;
        // A nonzero EndBattlePopPage names a page that is opened on top of this one.
        if (endpopid != 0)
        {
            UIManager.Instance.OpenPage(endpopid, null);
        }
    }

    private void OnMenuFreshEvt(CoreEvent evt)
    {
        this.FillTopMenu();
    }

    private void FillTopMenu()
    {
        GameObject topmenuGo = FindElementGo(mRoot, "TopMenu");
        FillMenu(topmenuGo);
    }

    /// <summary>
    /// Fills each slot from SnatchMgr.Enemy and hides any slot without an enemy. Rate true gives a
    /// red high-rate label and false a green low-rate label.
    /// </summary>
    private void FillEnemyInfo()
    {
        UIBasePage.ActiveGo(GridContent);
        EnemyData[] enemyList = mPlayerData.SnatchMgr.Enemy;
        for (int i = 0; i < MaxEnemyNum; i++)
        {
            GameObject enemy = FindElementGo(GridContent, "GrpFellow" + i);
            if (enemy == null)
            {
                continue;
            }

            if (enemyList.Length <= i)
            {
                UIBasePage.DisActiveGo(enemy);
                continue;
            }

            Image img = FindElement<Image>(enemy, "ImgMask/ImgSkill");
            UIUtility.FillPlayerIcon(enemyList[i], img);

            Text lbl = FindElement<Text>(enemy, "LblName");
            UIBasePage.FillText(lbl, enemyList[i].Name);

            lbl = FindElement<Text>(enemy, "LblKind");
            if (enemyList[i].Rate == true)
            {
                UIBasePage.FillText(lbl, "<color=" + ColorInfo.red + ">" + KeywordsMgr.T(KeyWords.MSG_GEM_HIGH_RATE) + "</color>");
            }
            else
            {
                UIBasePage.FillText(lbl, "<color=" + ColorInfo.green + ">" + KeywordsMgr.T(KeyWords.MSG_GEM_LOW_RATE) + "</color>");
            }
            lbl = FindElement<Text>(enemy, "ImgBGFight/GrpAmount/Text");
            UIBasePage.FillText(lbl, enemyList[i].FightForce.ToString());
        }

        Slider slider = FindElement<Slider>(mRoot, "AnimeMidRect/GrpDown/SliderFellowStone");
        if (slider != null)
        {
            // Multiplying by 1.0f forces float division. For example, LuckyStar 37 gives 0.37 on
            // the slider and the text "37/100"; integer division would give 0 for any value below
            // 100.
            slider.value = mPlayerData.SnatchMgr.LuckyStar * 1.0f / 100.0f;
            Text lbl = FindElement<Text>(slider.gameObject, "LblNumberFellowStone");
            UIBasePage.FillText(lbl, string.Format("{0}/{1}", mPlayerData.SnatchMgr.LuckyStar, 100));
        }
    }

    /// <summary>
    /// Opens the detail panel for the enemy at the given slot and fills up to five heroes with
    /// icon, frame, level, captain marker and stars.
    /// </summary>
    private void FillGrpCurEnemyInfo(int index)
    {
        UIBasePage.ActiveGo(GrpEnemyInfo);

        EnemyData enemy = mPlayerData.SnatchMgr.GetEnemyByIndex(index);
        Text lbl = FindElement<Text>(GrpEnemyInfo, "ImgFrame/LblName");
        UIBasePage.FillText(lbl, enemy.Name);

        lbl = FindElement<Text>(GrpEnemyInfo, "ImgFrame/GrpFight/LblAmount");
        UIBasePage.FillText(lbl, enemy.FightForce.ToString());

        lbl = FindElement<Text>(GrpEnemyInfo, "ImgFrame/LblKind");
        if (enemy.Rate == true)
        {
            UIBasePage.FillText(lbl, "<color=" + ColorInfo.red + ">" + KeywordsMgr.T(KeyWords.MSG_GEM_HIGH_RATE) + "</color>");
        }
        else
        {
            UIBasePage.FillText(lbl, "<color=" + ColorInfo.green + ">" + KeywordsMgr.T(KeyWords.MSG_GEM_LOW_RATE) + "</color>");
        }

        for (int i = 0; i < MaxEnemyNum; i++)
        {
            GameObject GrpHero = FindElementGo(GrpEnemyInfo, "ImgFrame/GridContent/BtnFellow" + i);
            // A slot is hidden when the enemy has fewer heroes than the slot number or the slot
            // object is missing.
            if (enemy.Heros.Length <= i || GrpHero == null)
            {
                UIBasePage.DisActiveGo(GrpHero);
                continue;
            }
            UIBasePage.ActiveGo(GrpHero);

            Image img = FindElement<Image>(GrpHero, "Hero0/ImgHero");
            UIUtility.FillIcon(enemy.Heros[i], img);

            img = FindElement<Image>(GrpHero, "Hero0/ImgFrame");
            UIUtility.FillFrame(enemy.Heros[i], img);

            lbl = FindElement<Text>(GrpHero, "Hero0/ImgLevelBg/LblNumberLevel");
            UIBasePage.FillText(lbl, enemy.Heros[i].Level.ToString());

            GameObject captain = FindElementGo(GrpHero, "Hero0/LblCaptain");
            if (enemy.Heros[i].IsCaptain)
            {
                UIBasePage.ActiveGo(captain);
            }
            else
            {
                UIBasePage.DisActiveGo(captain);
            }
            // star
            int MaxStarNum = enemy.Heros[i].MaxStar;
            // One star object is looked up per possible star; for example, MaxStar 5 looks up
            // ImgFellowStar0..4, and FillFellowStar then shows them according to the current Star
            // value.
            GameObject[] Stars = new GameObject[MaxStarNum];
            for (int j = 0; j < Stars.Length; j++)
            {
                Stars[j] = FindElementGo(GrpHero, "Hero0/GrpFellowStar/ImgFellowStar" + j);
            }

            UIUtility.FillFellowStar(enemy.Heros[i].Star, Stars);
        }
    }

    public override void Dispose()
    {
        // Prevents a second Dispose from unregistering the listeners again or calling base.Dispose
        // twice.
        if (this.IsDisposed == true)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(EventID.EventSnatchData, OnEnemyDataEvt);
        EventMgr.Instance.RemoveEventListener(EventID.EventSnatchResult, OnSearchEvt);
        EventMgr.Instance.RemoveEventListener(EventID.EventMenuActivity, OnMenuFreshEvt);
        mRoot = null;
        GridContent = null;
        GrpEnemyInfo = null;
        mPlayerData = null;
        base.Dispose();
    }

    // Event Process
    private void OnClickSearchOne()
    {
        if (CanSearch == false) return;

        // The cost of one search is the stamina of the first level of the gold chapter, and ten
        // searches cost ten times that. For example, stamina 2 needs 2 or 20 energy. Without
        // enough energy the buy-energy dialog opens and CanSearch stays true.
        if (mPlayerData.Energy >= new SceneItem(SceneType.CHAPTLE_GOLD_ID, (int)DungeonType.CURNORMAL).GetDungeonItem(SceneType.CHAPTLE_GOLD_LEVEL1).Stamina)
        {
            // Cleared before the request is sent, so further taps are ignored until OnSearchEvt or
            // Show restores the flag.
            CanSearch = false;
            mPlayerData.SnatchMgr.RequestStartSnatch(mCurFragmentID, 1, 1);  
        }
        else
        {
            UITipsMgr.Instance.ShowBuyEnergyDlg(true);
        }
    }


    private void OnClickSearchTen()
    {
        if (CanSearch == false) return;

        if (mPlayerData.Energy >= new SceneItem(SceneType.CHAPTLE_GOLD_ID, (int)DungeonType.CURNORMAL).GetDungeonItem(SceneType.CHAPTLE_GOLD_LEVEL1).Stamina * 10)
        {
            CanSearch = false;
            mPlayerData.SnatchMgr.RequestStartSnatch(mCurFragmentID, 10, 1);  
        }
        else
        {
            UITipsMgr.Instance.ShowBuyEnergyDlg(true);
        }
    }

    /// <summary>
    /// The param is the slot index cast back to int. The energy check uses the same stamina cost as
    /// a single search but does not look at CanSearch, and a battle starts only if that enemy
    /// HasHero.
    /// </summary>
    private void OnClickSnatchEnemy(object param)
    {
        Log.d("enemy:{0}", param);
        DungeonItem dungeonitem = new DungeonItem(SceneType.CHAPTLE_GOLD_ID, SceneType.CHAPTLE_GOLD_LEVEL1);
        if (dungeonitem == null)
        {
            Log.e("error dungeon data");
            return;
        }

        if (GameMgr.Instance.LocalPlayerInfo.Energy < dungeonitem.Stamina)
        {
            UITipsMgr.Instance.ShowBuyEnergyDlg(true);
            return;
        }
        if (mPlayerData.SnatchMgr.Enemy[(int)param].HasHero)
        {
            mPlayerData.SnatchMgr.StartBattle((int)param, mCurFragmentID);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T(KeyWords.MSG_GEM_SNATCH_NO_HERO_INFO));
        }
    }

    private void OnClickEnemy(object param)
    {
        FillGrpCurEnemyInfo((int)param);
    }

    private void OnEnemyDataEvt(CoreEvent evt)
    {
        // evt.Data carries a server error code, and NONE_ERROR_TYPE means success.
        if ((int)evt.Data == (int)SERVER_ERROR.NONE_ERROR_TYPE)
        {
            FillEnemyInfo();       
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnSearchEvt(CoreEvent evt)
    {
        // The fragment check runs before the error check, so HasGotFragment alone decides between
        // a refresh and closing, whatever the result code.
        if (GameMgr.Instance.LocalPlayerInfo.SnatchMgr.HasGotFragment == true)
        {
            // get fragment
            NeedClose = true;
        }else
        {
            FillTopMenu();
            FillEnemyInfo();
        }

        if ((int)evt.Data == (int)SERVER_ERROR.NONE_ERROR_TYPE)
        {
            // On success CanSearch stays false here; only SetCanSearch after a later Show lifts
            // the gate.
            JSONObject userdata = new JSONObject();
            userdata.AddField("notfrombattle", true);
            userdata.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEARCH_REWARD, userdata);
        }
        else
        {
            CanSearch = true;
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    public override void Show()
    {
        base.Show();
        // Cancels any pending SetCanSearch, so a repeated Show restarts the one-second delay
        // instead of running two coroutines.
        StopAllCoroutines();
        if (mCanvasGroup != null)
        {
            EnableGroupInteraction();
        }
        if (NeedClose == true)
        {
            // Keeps searching blocked while the page closes after a fragment has been obtained.
            CanSearch = false;
            OnClickClose();
        }
        else
        {
            StartCoroutine(SetCanSearch());
        }
    }

    IEnumerator SetCanSearch()
    {
        // WaitForSeconds uses scaled time, so a changed Time.timeScale changes the real delay.
        yield return new WaitForSeconds(1.0f);

        CanSearch = true;
    }

    private void OnClickCloseEnemyInfo()
    {
        // Only hides the panel; its contents stay until the next FillGrpCurEnemyInfo overwrites
        // them.
        UIBasePage.DisActiveGo(GrpEnemyInfo);
    }

    private void OnClickClose()
    {
        this.Close();
    }

}
