/*
 * Shows a friend's five-slot team and combat power, and lets the player start a battle against
 * that team. The friend ID comes from the open parameters. An event carrying status 0 makes the
 * page look up that friend in the local player's friend list and draw the team. Any other status
 * is passed to the server error handler. The battle button installs a fresh scene and dungeon as
 * current, places the friend's team as the right-side monsters and then enters battle.
 */
using UnityEngine;
using UnityEngine.UI;

//===============================================================
// 描    述：好友战斗信息界面
//===============================================================
public class UIFriendEnemyInfoPage : UIBasePage
{
    /// <summary>
    /// Stays 0 when the open parameters carry no "friendID" field.
    /// </summary>
    int mFriendID = 0;
    FriendItem mFriendInfo;
    public UIFriendEnemyInfoPage() : base()
    {
        
    }
    /// <summary>
    /// Factory that adds the page as a component on the UIManager game object and sets it as a top
    /// page that is disposed automatically, slides in from the side and leaves downward.
    /// </summary>
    static public UIBasePage Creator()
    {
        UIFriendEnemyInfoPage page = UIManager.Instance.gameObject.AddComponent<UIFriendEnemyInfoPage>();
        page.PageID = UIPageIDs.PAGE_ID_FRIEND_ENEMY_INFO;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = (int)UIPageActionType.Side;
        page.PageAnimOutType = (int)UIPageActionType.Down;
        page.StrAssetBundle = new string[] { "ui/friend:FriendPKUIPage" };
        return page;
    }
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (null != OpenPara)
        {
            if (OpenPara.HasField("friendID"))
            {
                // The field's numeric value is truncated to int, so 12.0 becomes 12.
                mFriendID = (int)OpenPara["friendID"].n;
            }
        }
    }
    public override void Dispose()
    {
        // Guard that makes a repeated Dispose call return without touching state again.
        if (IsDisposed)
        {
            return;
        }

        mFriendInfo = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        //CloseBtn与GrpFrame下CloseBtn
        Button closeBtn = FindElement<Button>("FriendPKUIPage/BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);

        closeBtn = FindElement<Button>("FriendPKUIPage/GrpFrame/BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);

        // The cancel button is wired to the same handler as both close buttons, so all three
        // simply close the page.
        Button cancleBtn = FindElement<Button>("FriendPKUIPage/GrpFrame/BtnCancel");
        AddButtonEventListener(cancleBtn, OnClickClose);
    }

    public override void FillContent()
    {
        base.FillContent();
        // Only shows the page; team data is drawn when the enemy info event arrives, not here.
        Show();
    }

    void FillEnemyInfo()
    {
        // The friend is looked up again on every fill, so the page shows the current friend list
        // entry for mFriendID.
        mFriendInfo = GameMgr.Instance.LocalPlayerInfo.Friend.GetFriend(mFriendID);

        GameObject teamCon = FindElementGo("FriendPKUIPage/GrpFrame/GrpTeam/GridContent");
        // The five slots are found by name as BtnFellow0 to BtnFellow4 and read Teams at the same
        // index.
        for (int i = 0; i < 5; i++)
        {
            GameObject go = FindElementGo(teamCon, "BtnFellow" + i);
            GameObject imgNo = FindElementGo(go, "ImgNo");
            GameObject hero = FindElementGo(go, "Hero0");
            GameObject imgCaptain = FindElementGo(hero, "ImgCaptain");
            GameObject starCon = FindElementGo(hero, "GrpFellowStar");

            // An empty slot shows the ImgNo placeholder and hides both the hero and the captain
            // mark.
            if (mFriendInfo.Teams[i] == null)
            {
                DisActiveGo(imgCaptain);
                ActiveGo(imgNo);
                DisActiveGo(hero);
            }
            else
            {
                ActiveGo(hero);
                DisActiveGo(imgNo);

                Image img = FindElement<Image>(hero, "ImgHero");
                UIUtility.FillIcon(mFriendInfo.Teams[i], img);

                img = FindElement<Image>(hero, "ImgFrame");
                UIUtility.FillFrame(mFriendInfo.Teams[i], img);

                if (mFriendInfo.Teams[i].IsCaptain)
                {
                    ActiveGo(imgCaptain);
                }
                else
                {
                    DisActiveGo(imgCaptain);
                }

                Text txt = FindElement<Text>(hero, "ImgLevelBg/LblNumberLevel");
                FillText(txt, mFriendInfo.Teams[i].Level.ToString());

                // One star object is collected per possible star: MaxStar 3 gathers ImgFellowStar0
                // to ImgFellowStar2, and FillFellowStar then gets the current Star count together
                // with those objects.
                int maxStar = mFriendInfo.Teams[i].MaxStar;
                GameObject[] image = new GameObject[maxStar];
                for (int k = 0; k < image.Length; k++)
                {
                    image[k] = FindElementGo(starCon, "ImgFellowStar" + k);
                }
                UIUtility.FillFellowStar(mFriendInfo.Teams[i].Star, image);
            }
        }

        Text numText = FindElement<Text>("FriendPKUIPage/GrpFrame/GrpTeam/Fight");
        FillText(numText, mFriendInfo.CombatPower);

        Button button = FindElement<Button>("FriendPKUIPage/GrpFrame/BtnGo");
        AddButtonEventListener(button, OnClickBattle);
    }

    void OnClickClose()
    {
        Close();
    }

    void OnClickBattle()
    {
        PlayerActor[] team = mFriendInfo.Teams.ToArray();

        // The new scene item becomes current before its dungeon is attached. The later call reads
        // it back through SceneMgr and reaches this same object.
        SceneItem item = new SceneItem(90001);

        GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem = item;

        DungeonItem di = new DungeonItem(90001, 9000101);

        item.CurrentDungeon = di;

        // The friend's team is set as the right-side monsters at index 0 before the battle is
        // entered.
        GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.SetRightMonsters(0, team);
        BattleStartEndMgr mgr = GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr;
        mgr.EnterBattle();
    }

    void OnEnemyInfoEvt(CoreEvent evt)
    {
        // evt.Data holds a status code, where 0 means the friend data is ready to draw.
        if ((int)evt.Data == 0)
        {
            FillEnemyInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
