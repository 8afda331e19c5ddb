/*
 * Shows alliance match information held by RelicFightMgr. InitializePage reads the match list once
 * into mAllList and wires the close button and the two toggle buttons. It then fills one of three
 * views: not started, the full bracket list, or the final result. The bracket view hands mAllList
 * to a LoopVerticalScrollRect, which calls OnUpdateAllBata for each visible row; BtnUp switches to
 * a list of the local guild's matches built by FillMyBattle and drawn by OnUpdateMyBata, and
 * BtnDown switches back. Status lines are localized KeywordsMgr templates chosen by stage type,
 * counts and win flags, and a line is often written once and then overwritten by a more specific
 * text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Page whose data comes from the RelicFightMgr and GameMgr singletons; match, stage and rank data
/// must already be loaded when InitializePage runs, since several of them are dereferenced without
/// null checks.
/// </summary>
public class UIRelicsInformationPage : UIBasePage
{
    

    /// <summary>
    /// Page root found by name in InitializePage; the other element lookups start from it or from
    /// mImgFrame.
    /// </summary>
    private GameObject mRoot;
    /// <summary>
    /// Holds both list views, ResultMyRank, BtnUp and BtnDown; some of these are looked up both as
    /// mImgFrame children and as "ImgFrame/..." paths under mRoot.
    /// </summary>
    private GameObject mImgFrame;
    /// <summary>
    /// End-of-war view; FillAllBattleEnd reads its first two children by position.
    /// </summary>
    private GameObject mFightResult;
    /// <summary>
    /// Full bracket view; carries the LoopVerticalScrollRect that lists mAllList.
    /// </summary>
    private GameObject mAllFight;
    

    /// <summary>
    /// Match list read once in InitializePage and may be null or empty; the view choice,
    /// FillAllBattle and FillMyBattle each check for that.
    /// </summary>
    private ProtoNewAllianceWarGetMatchInfo_match_info_list[] mAllList;
    private ProtoNewAllianceWarGetMatchInfo_match_info_list[] mWinnerList;
    /// <summary>
    /// Matches in which either side's alliance_id equals the local GuildID, rebuilt on every BtnUp
    /// press; OnUpdateMyBata indexes into it, so it has to match the count given to the scroll
    /// rect.
    /// </summary>
    private List<ProtoNewAllianceWarGetMatchInfo_match_info_list> mMyBattle;
    private int isHaveTop;

    /// <summary>
    /// Factory that attaches the page as a component on the shared UIRoot and sets its page flags
    /// and asset bundle entry before the page is shown.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIRelicsInformationPage uibp = UIManager.Instance.UIRoot.AddComponent<UIRelicsInformationPage>();
        uibp.PageID = UIPageIDs.PAGE_ID_RELIC_INFORMATION;
        uibp.IsTop = true;
        uibp.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        uibp.PageAnimOutType = UIBasePage.ANIM_NO;
        uibp.IsLoadFromResource = false;
        uibp.IsAutoDispose = true;
        uibp.mIsShow3DBackground = false;
        // Bundle entry for the prefab; the child names passed to FindElementGo in this class have
        // to exist in it.
        uibp.StrAssetBundle = new string[] { "ui/dungeon:RelicsInformation" };
        
        return uibp;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        

        // All lookups are by object name, so renaming a prefab child breaks the matching lookup
        // here or in the fill methods.
        mRoot = FindElementGo("RelicsInformation");
        mImgFrame = FindElementGo(mRoot,"ImgFrame");
        mFightResult = FindElementGo(mImgFrame,"FightResult");
        mAllFight = FindElementGo(mImgFrame,"AllFight");
       

        // The page keeps the array reference read here and never rereads the manager, so later
        // changes to BattleInformationData are not picked up by this page.
        mAllList = RelicFightMgr.Instance.BattleInformationData.match_info_list;
        

        AddButtonEventListener(FindElementGo(mRoot,"BtnClose"), () => Close());

        // Switches to the local guild's matches: shows MyFight and BtnDown, hides BtnUp, sets
        // ImgUp's y to -176, then builds and binds the guild list.
        AddButtonEventListener(FindElementGo(mImgFrame,"BtnUp"), () =>
        {
            ActiveGo(FindElementGo(mRoot,"ImgFrame/BtnDown"));
            ActiveGo(FindElementGo(mRoot,"ImgFrame/MyFight"));
            // The current x is read back so only the vertical position changes; BtnDown sets y
            // back to -514.
            FindElementGo(mRoot,"ImgFrame/ImgUp").GetComponent<RectTransform>().anchoredPosition = new Vector2(FindElementGo(mRoot,"ImgFrame/ImgUp").GetComponent<RectTransform>().anchoredPosition.x,-176);
            
            DisActiveGo(FindElementGo(mImgFrame,"BtnUp"));
            ActiveGo(FindElementGo(mImgFrame,"BtnDown"));
            FillMyBattle();
        });

        // Reverse of BtnUp; it also hides ResultMyRank, because that line is written only by
        // FillMyBattle and FillAllBattleEnd and would otherwise keep guild-list text over the full
        // list.
        AddButtonEventListener(FindElementGo(mImgFrame,"BtnDown"), () =>
        {
            DisActiveGo(FindElementGo(mRoot,"ImgFrame/BtnDown"));
            DisActiveGo(FindElementGo(mRoot,"ImgFrame/MyFight"));
            FindElementGo(mRoot,"ImgFrame/ImgUp").GetComponent<RectTransform>().anchoredPosition = new Vector2(FindElementGo(mRoot,"ImgFrame/ImgUp").GetComponent<RectTransform>().anchoredPosition.x,-514);
            DisActiveGo(FindElementGo(mImgFrame,"BtnDown"));
            ActiveGo(FindElementGo(mImgFrame,"BtnUp"));
            DisActiveGo(FindElementGo(mImgFrame,"ResultMyRank"));
            FillAllBattle();
        });

        // Branch order matters: a running war always shows the bracket, even if final results
        // exist. Results show only when no stage is current and BattleTopTwo names a champion with
        // a non-zero id. Failing both, an empty or null list means not started.
        if(RelicFightMgr.Instance.IsWarBattleAllTime())//进入战斗中
        {
           
            FillBattleBegin();
        }
        else if(RelicFightMgr.Instance.CurrentStageInfo == null && RelicFightMgr.Instance.BattleTopTwo!=null && RelicFightMgr.Instance.BattleTopTwo.champion.alliance_id!=0)
        {
           
            FillBattleEnd();
        }
        else if(mAllList == null || mAllList.Length < 1)//还没有开始
        {
            FillBattleNoBegin();
        }
        else
        {
            
            // A non-empty list with no running war and no final result still shows the bracket.
            FillBattleBegin();
        }
        

        
        // The page is shown only after one of the views above has been filled.
        Show();

    }

    /// <summary>
    /// Hides both the list and result views and shows the NoBegin placeholder; BtnUp is left in
    /// whatever state the prefab gave it.
    /// </summary>
    private void FillBattleNoBegin()
    {
        DisActiveGo(mAllFight);
        DisActiveGo(mFightResult);
        ActiveGo(FindElementGo(mRoot,"NoBegin"));
    }

    /// <summary>
    /// Shows the bracket view, hides the result and NoBegin views, then binds mAllList to the list.
    /// </summary>
    private void FillBattleBegin()
    {

        ActiveGo(mAllFight);
        DisActiveGo(mFightResult);
        DisActiveGo(FindElementGo(mRoot,"NoBegin"));
        FillAllBattle();



    }



    private void FillAllBattle()
    {
        // A null list is treated as empty. This is reached through FillBattleBegin or
        // BtnDown, and the war-running path can call it while mAllList is still null.
        if (mAllList == null || mAllList.Length == 0)
        {
            DisActiveGo(FindElementGo(mAllFight, "Item"));
            
            return;
        }
        else
        {
            // The row count comes from mAllList.Length, and OnUpdateAllBata fills each visible row
            // by index; if the scroll component is missing, the view is still activated but no
            // rows are bound.
            LoopVerticalScrollRect loop = mAllFight.GetComponent<LoopVerticalScrollRect>();
            if (loop != null)
            {
                loop.totalCount = mAllList.Length;
                loop.CellCallback = OnUpdateAllBata;

            }
            ActiveGo(mAllFight);
            // Hides MyFight so the guild list and the full list are not shown at once; Item is
            // hidden in both branches of this method.
            DisActiveGo(FindElementGo(mImgFrame,"MyFight"));
            DisActiveGo(FindElementGo(mAllFight, "Item"));
            
        }
    }

    /// <summary>
    /// A side with alliance_id 0 is an empty slot, shown as NoEnemy. The filled branch restores
    /// NoEnemy, Flag and Name, since a reused cell may keep a previous row's state.
    /// </summary>
    private void OnUpdateAllBata(GameObject go,int index)
    {
        // Indexes mAllList directly, so it relies on totalCount having been set from this same
        // array in FillAllBattle.
        ProtoNewAllianceWarGetMatchInfo_match_info_list mInfo = mAllList[index];

        if (mInfo.left_alliance_info.alliance_id == 0)
        {
            // An empty side also hides IsWin, so a badge left from a reused cell does not stay on
            // an empty slot.
            DisActiveGo(FindElementGo(go, "Left/Flag"));
            DisActiveGo(FindElementGo(go, "Left/Name"));
            DisActiveGo(FindElementGo(go, "Left/IsWin"));
            ActiveGo(FindElementGo(go, "Left/NoEnemy"));
        }
        else
        {

            ActiveGo(FindElementGo(go, "Left/Flag"));
            ActiveGo(FindElementGo(go, "Left/Name"));
            DisActiveGo(FindElementGo(go, "Left/NoEnemy"));
            // If the Left FillAlliance component is missing, Flag and Name are still activated but
            // keep their previous content.
            FillAlliance leftAlliance = FindElement<FillAlliance>(go, "Left");
            {
                if (leftAlliance != null)
                {
                    leftAlliance.FillAlliInformation(mInfo.left_alliance_info);
                }
            }
            // Only win == 1 shows the badge; 0 or any other value hides it.
            if (mInfo.left_alliance_info.win == 1)
            {
                ActiveGo(FindElementGo(go, "Left/IsWin"));
            }
            else
            {
               DisActiveGo(FindElementGo(go, "Left/IsWin"));
            }
        }

        // Same rules as the left side, applied to the right slot.
        if(mInfo.right_alliance_info.alliance_id == 0)
        {
            DisActiveGo(FindElementGo(go, "Right/Flag"));
            DisActiveGo(FindElementGo(go, "Right/Name"));
            DisActiveGo(FindElementGo(go, "Right/IsWin"));
            ActiveGo(FindElementGo(go, "Right/NoEnemy"));
        }
        else
        {
            ActiveGo(FindElementGo(go, "Right/Flag"));
            ActiveGo(FindElementGo(go, "Right/Name"));
            DisActiveGo(FindElementGo(go, "Right/NoEnemy"));
            FillAlliance rightAlliance = FindElement<FillAlliance>(go, "Right");
            {
                if (rightAlliance != null)
                {
                    rightAlliance.FillAlliInformation(mInfo.right_alliance_info);
                }
            }
            if (mInfo.right_alliance_info.win == 1)
            {
                ActiveGo(FindElementGo(go, "Right/IsWin"));
            }
            else
            {
                DisActiveGo(FindElementGo(go, "Right/IsWin"));
            }
        }
    }



    /// <summary>
    /// Result view: shows FightResult, hides the bracket and NoBegin, and hides BtnUp so the
    /// guild-only list cannot be opened from here.
    /// </summary>
    private void FillBattleEnd()
    {
        ActiveGo(mFightResult);
        DisActiveGo(mAllFight);
        DisActiveGo(FindElementGo(mRoot,"NoBegin"));
        DisActiveGo(FindElementGo(mImgFrame, "BtnUp"));
        FillAllBattleEnd();
    }

    private void FillAllBattleEnd()
    {
        // Shown on every call; the battle_type branches below decide its text.
        ActiveGo(FindElementGo(mImgFrame, "ResultMyRank"));

        // The first child of FightResult receives the champion and the second the runner-up, so
        // the prefab's child order decides which slot shows which alliance.
        GameObject gooo = mFightResult.transform.GetChild(0).gameObject;

        if (gooo == null)
            return;
        // These slots use FillAllianceBaseInfo, while list rows use FillAlliInformation.
        FillAlliance oneguo = FindElement<FillAlliance>(gooo, "Guild");

        if (oneguo != null)
        {
            oneguo.FillAllianceBaseInfo(RelicFightMgr.Instance.BattleTopTwo.champion);
        }


        gooo = mFightResult.transform.GetChild(1).gameObject;

        if (gooo == null)
            return;
        oneguo = FindElement<FillAlliance>(gooo, "Guild");

        if (oneguo != null)
        {
            oneguo.FillAllianceBaseInfo(RelicFightMgr.Instance.BattleTopTwo.second_place);
        }

        // battle_type picks how the rank line is built. 0 compares the champion and runner-up ids
        // with the local GuildID; 1 and 2 use BattleRankMyGuiled.rank with different scope keys;
        // any other value leaves the ResultMyRank text unchanged. BattleRankMyGuiled is read
        // without a null check, so it must be set on this path.
        if (RelicFightMgr.Instance.BattleRankMyGuiled.battle_type == 0)
        {
            // The champion is tested before second_place, so the first match decides the text.
            if (RelicFightMgr.Instance.BattleTopTwo.champion.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)//如果我的公会是第一时
            {

                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MY_RANK_ON_TOP"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_BATTLE_ONE")));//跨服第一名

            }
            else if (RelicFightMgr.Instance.BattleTopTwo.second_place.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)//如果我的公会是第二时
            {
                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MY_RANK_ON_TOP"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_BATTLE_TWO")));  //跨服第二名
            }else if(RelicFightMgr.Instance.BattleRankMyGuiled.battle_type == 0)
            {
                // Reached when the local guild is neither of the top two.
                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_RESULT_NO_RANK"));
            }
        }else if(RelicFightMgr.Instance.BattleRankMyGuiled.battle_type == 1)//本服
        {
            // Ranks 1 and 2 fill the top template with an ordinal key; other ranks pass the number
            // itself. For example, type 1 with rank 5 formats MSG_RELIC_BATTLE_MY_RANK with the
            // MYSEVER label and 5.
            if(RelicFightMgr.Instance.BattleRankMyGuiled.rank == 1)
            {
                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MY_RANK_ON_TOP"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_BATTLE_ONE")));
            }
            else if(RelicFightMgr.Instance.BattleRankMyGuiled.rank == 2)
            {
                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"),string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MY_RANK_ON_TOP"),KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"),KeywordsMgr.T("MSG_RELIC_BATTLE_TWO"))); 
            }
            else
            {
                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"),string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MY_RANK"),KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"),RelicFightMgr.Instance.BattleRankMyGuiled.rank)); 
            }
        }
        else if (RelicFightMgr.Instance.BattleRankMyGuiled.battle_type == 2)
        {
            // Same split as battle_type 1, but with the ALLSEVER scope key and
            // MSG_RELIC_BATTLE_MY_RANK_1 for ranks below 2.
            if (RelicFightMgr.Instance.BattleRankMyGuiled.rank == 1)
            {
                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MY_RANK_ON_TOP"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_BATTLE_ONE")));
            }
            else if (RelicFightMgr.Instance.BattleRankMyGuiled.rank == 2)
            {
                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MY_RANK_ON_TOP"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_BATTLE_TWO")));
            }
            else
            {
                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MY_RANK_1"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), RelicFightMgr.Instance.BattleRankMyGuiled.rank));
            }
        }
    }

    /// <summary>
    /// Collects the local guild's matches and writes a status line into ResultMyRank for each one;
    /// with several matches, the last one in mAllList decides the final text.
    /// </summary>
    void FillMyBattle()
    {

        GameObject mMyFigt = FindElementGo(mImgFrame, "MyFight");

        // A new list on every call keeps repeated BtnUp presses from adding duplicates.
        mMyBattle = new List<ProtoNewAllianceWarGetMatchInfo_match_info_list>();
        // A null mAllList gives an empty mMyBattle, which shows the MyFight placeholder text
        // below.
        for (int i = 0; mAllList != null && i < mAllList.Length; i++)
        {
            if (mAllList[i].left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID
                || mAllList[i].right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)
            {
                mMyBattle.Add(mAllList[i]);
                // Activated for each of the guild's matches, which undoes the hide done by
                // BtnDown.
                ActiveGo(FindElementGo(mImgFrame, "ResultMyRank"));
                // Cases are tried in order: opponent id 0, both win flags 0, local side win 1,
                // local side win 0. A match with an empty opponent never reaches the win or lose
                // texts, and the lose case only sees matches where the other side's flag is
                // non-zero.
                if(mAllList[i].left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID && mAllList[i].right_alliance_info.alliance_id == 0
                    || mAllList[i].right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID && mAllList[i].left_alliance_info.alliance_id == 0 )//如果对战信息中我的公会有，但是对手没有,代表我这次比赛轮空
                {
                    // Counts come from CurrentStageInfo while a stage is current and otherwise
                    // from NextStageInfo, which is then read without a check and so must be set.
                    if (RelicFightMgr.Instance.CurrentStageInfo != null)
                    {
                        if(RelicFightMgr.Instance.CurrentStageInfo.type == 2)
                        {
                            // Writes the formatted line first and replaces it when remaining is 2.
                            // For example, remaining 4 keeps the formatted line, while remaining 2
                            // shows only the FINA text.
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_1"),RelicFightMgr.Instance.CurrentStageInfo.remaining));

                            if (RelicFightMgr.Instance.CurrentStageInfo.remaining == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_1_FINA"));
                            }

                        }else
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_2"),RelicFightMgr.Instance.CurrentStageInfo.remaining));

                            if (RelicFightMgr.Instance.CurrentStageInfo.remaining == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_2_FINA"));
                            }
                        }
                        
                       
                    }
                    else
                    {
                        // With no current stage, the count comes from NextStageInfo.participant
                        // instead of remaining.
                        if (RelicFightMgr.Instance.NextStageInfo.type == 2)
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_1"),RelicFightMgr.Instance.NextStageInfo.participant));

                            if (RelicFightMgr.Instance.NextStageInfo.participant == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_1_FINA"));
                            }

                        }else
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_2"),RelicFightMgr.Instance.NextStageInfo.participant));

                            if (RelicFightMgr.Instance.NextStageInfo.participant == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_2_FINA"));
                            }
                        }
                    }
                }else if(mAllList[i].left_alliance_info.win == 0 && mAllList[i].right_alliance_info.win == 0)//战斗尚未开始
                {
                    // Both participant and remaining go into the template, but the FINA override
                    // checks participant, not remaining.
                    if (RelicFightMgr.Instance.CurrentStageInfo != null)
                    {
                        if(RelicFightMgr.Instance.CurrentStageInfo.type == 2)
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLEING_1"),RelicFightMgr.Instance.CurrentStageInfo.participant,RelicFightMgr.Instance.CurrentStageInfo.remaining));

                            if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLEING_1_FINA"));
                            }

                        }else
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLEING_2"),RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));


                            if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLEING_2_FINA"));
                            }
                        }
                       
                      
                    }
                    else
                    {
                        // With no current stage, this case reuses the WIN_1 and WIN_2 templates
                        // and has no FINA override.
                        if (RelicFightMgr.Instance.NextStageInfo.type == 2)
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_1"),RelicFightMgr.Instance.NextStageInfo.participant));

                            

                        }else
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_2"),RelicFightMgr.Instance.NextStageInfo.participant));

                           
                        }
                    }
                }
                else if (mAllList[i].left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID && mAllList[i].left_alliance_info.win == 1
                    || mAllList[i].right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID && mAllList[i].right_alliance_info.win == 1)//我的公会赢
                {
                    // A win has two override levels: remaining 2 and remaining 1 each replace the
                    // formatted line with their own key.
                    if (RelicFightMgr.Instance.CurrentStageInfo != null)
                    {
                        if(RelicFightMgr.Instance.CurrentStageInfo.type == 2)
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_3"),RelicFightMgr.Instance.CurrentStageInfo.remaining));

                            if (RelicFightMgr.Instance.CurrentStageInfo.remaining == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_3_FINA"));
                            }else if (RelicFightMgr.Instance.CurrentStageInfo.remaining == 1)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_3_FINA_1"));
                            }

                        }else
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_4"),RelicFightMgr.Instance.CurrentStageInfo.remaining));

                            if (RelicFightMgr.Instance.CurrentStageInfo.remaining == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_4_FINA"));
                            }else if (RelicFightMgr.Instance.CurrentStageInfo.remaining == 1)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_4_FINA_1"));
                            }
                        }
                       
                    }
                    else
                    {
                        if (RelicFightMgr.Instance.NextStageInfo.type == 2)
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_3"),RelicFightMgr.Instance.NextStageInfo.participant));

                            if (RelicFightMgr.Instance.NextStageInfo.participant == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_3_FINA"));
                            }

                        }else
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_4"),RelicFightMgr.Instance.NextStageInfo.participant));

                            if (RelicFightMgr.Instance.NextStageInfo.participant == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_4_FINA"));
                            }
                        }
                    }
                }else if (mAllList[i].left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID && mAllList[i].left_alliance_info.win == 0
                    || mAllList[i].right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID && mAllList[i].right_alliance_info.win == 0)//输
                {
                    // For a loss, the count passed is participant, and the FINA text replaces it
                    // when participant is 2.
                    if (RelicFightMgr.Instance.CurrentStageInfo != null)
                    {
                        if(RelicFightMgr.Instance.CurrentStageInfo.type == 2)
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_LOSE_1"),RelicFightMgr.Instance.CurrentStageInfo.participant));
                            if(RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_LOSE_1_FINA"));
                            }
                        }else
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_LOSE_2"),RelicFightMgr.Instance.CurrentStageInfo.participant));
                            if(RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_LOSE_2_FINA"));
                            }
                        }
                       
                    }
                    else
                    {
                        if (RelicFightMgr.Instance.NextStageInfo.type == 2)
                        {
                             // With no current stage, the loss count is NextStageInfo.participant
                             // doubled. For example, participant 8 formats 16, and the FINA text
                             // appears only when participant is 1, since 1 * 2 == 2.
                             FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_LOSE_1"),RelicFightMgr.Instance.NextStageInfo.participant*2));
                             if(RelicFightMgr.Instance.NextStageInfo.participant*2 == 2)
                             {
                                 FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_LOSE_1_FINA"));
                             }

                        }else
                        {
                            FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_LOSE_2"),RelicFightMgr.Instance.NextStageInfo.participant*2));
                            if(RelicFightMgr.Instance.NextStageInfo.participant*2 == 2)
                             {
                                 FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), KeywordsMgr.T("MSG_RELIC_BATTLE_LOSE_2_FINA"));
                             }
                        }
                    }

                    // Runs after the texts above and replaces them whenever
                    // NextStageInfo.participant is 32, formatting WIN_3 or WIN_4 with 32. The type
                    // comes from CurrentStageInfo when it is set, otherwise from NextStageInfo;
                    // NextStageInfo is read here even when a stage is current, so it must be
                    // non-null for any lost match.
                    if (RelicFightMgr.Instance.NextStageInfo.participant == 32)
                    {
                        if (RelicFightMgr.Instance.CurrentStageInfo != null)
                        {
                            if(RelicFightMgr.Instance.CurrentStageInfo.type == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_3"),RelicFightMgr.Instance.NextStageInfo.participant));

                            }else
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_4"),RelicFightMgr.Instance.NextStageInfo.participant));
                            }
                           
                        }
                        else
                        {
                            if (RelicFightMgr.Instance.NextStageInfo.type == 2)
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_3"),RelicFightMgr.Instance.NextStageInfo.participant));

                            }
                            else
                            {
                                FillText(FindElement<Text>(mImgFrame, "ResultMyRank"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_WIN_4"),RelicFightMgr.Instance.NextStageInfo.participant));
                            }
                        }
                    }
                }
            }
        }

        // The MyFight placeholder Text shows only when no match in mAllList involves the local
        // guild.
        if (mMyBattle.Count == 0)
        {
            ActiveGo(FindElementGo(mMyFigt, "Text"));
        }
        else
        {
            DisActiveGo(FindElementGo(mMyFigt, "Text"));
        }



        // Same binding as FillAllBattle but counted from mMyBattle and filled by OnUpdateMyBata;
        // AllFight is hidden so only the guild list is visible.
        LoopVerticalScrollRect loop = mMyFigt.GetComponent<LoopVerticalScrollRect>();
        if (loop != null)
        {
            loop.totalCount = mMyBattle.Count;
            loop.CellCallback = OnUpdateMyBata;

        }
        DisActiveGo(FindElementGo(mImgFrame, "AllFight"));
        ActiveGo(mMyFigt);
        DisActiveGo(FindElementGo(mMyFigt, "Item"));

    }

    /// <summary>
    /// Fills one guild-list row. The opponent always goes in the Right slot, whichever side the
    /// local guild held, and the row text and badge follow the pair of win flags.
    /// </summary>
    void OnUpdateMyBata(GameObject go,int index)
    {

        ProtoNewAllianceWarGetMatchInfo_match_info_list mInfo = mMyBattle[index];

        ProtoMatchAllianceInfo mRightEnemy;
        ProtoMatchAllianceInfo mMyInformation;
        // Left is checked first, so if both ids equal GuildID, the left side is treated as the
        // local guild.
        if(mInfo.left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)
        {
            mRightEnemy = mInfo.right_alliance_info;
            mMyInformation = mInfo.left_alliance_info;
        }
        else if(mInfo.right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)
        {
            mRightEnemy = mInfo.left_alliance_info;
            mMyInformation = mInfo.right_alliance_info;
        }
        else
        {
            // mMyBattle holds only matches that passed the same GuildID test, so this exit is
            // reached only if GuildID changed after FillMyBattle; the cell then keeps its previous
            // content.
            return;
        }
        FillAlliance rightAlliance = FindElement<FillAlliance>(go, "Right");
        {
            if (rightAlliance != null)
            {
                rightAlliance.FillAlliInformation(mRightEnemy);
            }
        }
        // The badge sits in the Right slot, but its sprite follows the pair of flags: opponent 1
        // with local 0 loads one sprite, the reverse loads the other, and any other pair, such as
        // both 0 or both 1, hides it.
        if (mRightEnemy.win == 1 && mMyInformation.win == 0)
        {
            ActiveGo(FindElementGo(go, "Right/IsWin"));
            UIUtility.FillImage(go.transform, "Right/IsWin", ResMgr.Instance.LoadSprite("res/atlas_dice", "treasure_text_shibai"), true);

            if (RelicFightMgr.Instance.CurrentStageInfo != null)
            {
                if(RelicFightMgr.Instance.CurrentStageInfo.type == 2)
                {
                    FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_1"),RelicFightMgr.Instance.CurrentStageInfo.participant,RelicFightMgr.Instance.CurrentStageInfo.remaining));
                    if(RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                    {
                        FillText(FindElement<Text>(go, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_1_FINAL"));
                    }

                }
                else
                {
                    // Stages whose type is not 2 use the INFO_2 templates; the participant == 2
                    // override works the same way.
                    FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2"),RelicFightMgr.Instance.CurrentStageInfo.participant,RelicFightMgr.Instance.CurrentStageInfo.remaining));

                    if(RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                    {
                        FillText(FindElement<Text>(go, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2_FINAL"));
                    }
                }
            }
            else
            {
               // With no current stage, type 2 with participant 32 gets the fixed final key. Other
               // counts pass participant * 2 and participant; for example, participant 8 formats
               // 16 and 8.
               if(RelicFightMgr.Instance.NextStageInfo.type == 2 && RelicFightMgr.Instance.NextStageInfo.participant == 32)
               {
                   FillText(FindElement<Text>(go, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2_FINAL"));
               }else if(RelicFightMgr.Instance.NextStageInfo.type == 2)
               {
                   FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_1"),RelicFightMgr.Instance.NextStageInfo.participant*2,RelicFightMgr.Instance.NextStageInfo.participant));
               }else
               {
                   FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2"),RelicFightMgr.Instance.NextStageInfo.participant*2,RelicFightMgr.Instance.NextStageInfo.participant));
               }
            }
        }
        else if (mRightEnemy.win == 0 && mMyInformation.win == 1)
        {
            ActiveGo(FindElementGo(go, "Right/IsWin"));
            UIUtility.FillImage(go.transform, "Right/IsWin", ResMgr.Instance.LoadSprite("res/atlas_dice", "treasure_text_shengli"), true);
            if (RelicFightMgr.Instance.CurrentStageInfo != null)
            {
                if(RelicFightMgr.Instance.CurrentStageInfo.type == 2)
                {
                    FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_1"),RelicFightMgr.Instance.CurrentStageInfo.participant,RelicFightMgr.Instance.CurrentStageInfo.remaining));

                    if(RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                    {
                        FillText(FindElement<Text>(go, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_1_FINAL"));
                    }

                }else
                {
                    FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2"),RelicFightMgr.Instance.CurrentStageInfo.participant,RelicFightMgr.Instance.CurrentStageInfo.remaining));
                    if(RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                    {
                        FillText(FindElement<Text>(go, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2_FINAL"));
                    }
                }
            }
            else
            {
               if(RelicFightMgr.Instance.NextStageInfo.type == 2 && RelicFightMgr.Instance.NextStageInfo.participant == 32)
               {
                   FillText(FindElement<Text>(go, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2_FINAL"));

               }else if(RelicFightMgr.Instance.NextStageInfo.type == 2)
               {
                   FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_1"),RelicFightMgr.Instance.NextStageInfo.participant*2,RelicFightMgr.Instance.NextStageInfo.participant));

               }else
               {
                   FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2"),RelicFightMgr.Instance.NextStageInfo.participant*2,RelicFightMgr.Instance.NextStageInfo.participant));
               }
            }
        }
        else
        {
            // No single decided winner, so the badge is hidden and the in-progress templates are
            // used.
            DisActiveGo(FindElementGo(go, "Right/IsWin"));

            if (RelicFightMgr.Instance.CurrentStageInfo != null)
            {
                if(RelicFightMgr.Instance.CurrentStageInfo.type == 2)
                {
                    FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLEING_3"),RelicFightMgr.Instance.CurrentStageInfo.participant,RelicFightMgr.Instance.CurrentStageInfo.remaining));

                    if(RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                    {
                        FillText(FindElement<Text>(go, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLEING_3_FINAL"));
                    }

                }else
                {
                    FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLEING_4"),RelicFightMgr.Instance.CurrentStageInfo.participant,RelicFightMgr.Instance.CurrentStageInfo.remaining));

                    if(RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                    {
                       
                        FillText(FindElement<Text>(go, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLEING_4_FINAL"));
                    }
                }
               

            }
            else
            {
               // Unlike the two branches above, this call passes the fixed values 2 and 1 to the
               // final key.
               if(RelicFightMgr.Instance.NextStageInfo.type == 2 && RelicFightMgr.Instance.NextStageInfo.participant == 32)
               {
                   FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2_FINAL"),2,1));

               }else if(RelicFightMgr.Instance.NextStageInfo.type == 2)
               {
                   FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_1"),RelicFightMgr.Instance.NextStageInfo.participant*2,RelicFightMgr.Instance.NextStageInfo.participant));

               }else
               {
                   FillText(FindElement<Text>(go, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_INFO_2"),RelicFightMgr.Instance.NextStageInfo.participant*2,RelicFightMgr.Instance.NextStageInfo.participant));
               }
            }

        }
        // Set on every call so a reused row does not keep NoEnemy from an earlier empty opponent;
        // it runs after the text, so such a row also keeps the text chosen above from its win
        // flags.
        if (mRightEnemy.alliance_id == 0)
        {
            ActiveGo(FindElementGo(go, "Right/NoEnemy"));
        }
        else
        {
            DisActiveGo(FindElementGo(go, "Right/NoEnemy"));
        }
    }
}
