using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The dispatch rules the ids drive (issues 8, 17): an event raised where the project raises it, under the
// name it was pointed at, reaches a listener registered under GameEventIDs; a page or screen id opens the
// page registered for it.
[Collection("PlayerLoop")]
public class IdDispatchTests
{
    [Fact]
    public void FightingStartRaisedByTheBattleReachesTheListenerUnderItsGameEventId()
    {
        // BattleSystemNew raised BattleEvent.BATTLE_FIGHTING_START, pointed at GameEventIDs.EID_BATTLE_NEW_FIGHTING_START.
        var go = new GameObject("BattleSystem");
        var battle = go.AddComponent<BattleSystemNew>();
        int heard = 0;
        CoreEvent.EventCallback onStart = e => heard = e.EventType;
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_FIGHTING_START, onStart);
        try
        {
            battle.OnFightingStart();
            Assert.Equal(GameEventIDs.EID_BATTLE_NEW_FIGHTING_START, heard);
        }
        finally
        {
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_FIGHTING_START, onStart);
            Object.DestroyImmediate(go);
        }
    }

    [Fact]
    public void TheBattlesStartOpensTheRegisteredLoadingScreenForTheLandBattle()
    {
        // BattleSystemNew.LoadBattle opened PageID.PID_LOADING (120221, no screen); it opens the loading screen (103).
        RunStarted(() =>
        {
            BattleShareData.LoadAndStart((SceneItem)null, (DungeonItem)null);   // a map battle, as BattleProxy starts it

            var loading = Assert.IsType<UILoadingScreen>(UIManager.Instance.OpeningScreen);
            Assert.Equal(UIPageIDs.PAGE_ID_LOADINGSCREEN, loading.PageID);
            Assert.Equal(0, (int)loading.OpenPara["to"].n);              // 0: the loading screen loads the battle scene
        });
    }

    [Fact]
    public void TheSeaBattlesEndOpensTheSeaBattleResultPage()
    {
        // SeaBattleManager opened UIPageID.UIPageCompleteAct/UIPageSeaBattleWinOrLose (120365/120366, no page);
        // the win opens UISeaBattleVictoryPage (304) with the server's reply, the loss its failed sibling (305).
        RunStarted(() =>
        {
            var client = GameMgr.Instance.rpc;
            var status = typeof(SelreNo.Client).GetField("m_eStatus", Flags);
            var missed = (List<object[]>)typeof(SelreNo.Client).GetField("m_arrLastMissRequest", Flags).GetValue(client);
            object was = status.GetValue(client);
            // The activity the server handed on (RequestRefresh's reply) and a client still connecting: the
            // request waits in the client's queue, where the test answers it as the server would.
            typeof(SeaBattleManager).GetField("shipData", Flags).SetValue(SeaBattleManager.Instance, new ProtoSyncShipActivityData());
            status.SetValue(client, SelreNo.GeminiClientStatus.CONNECTING);
            try
            {
                SeaBattleManager.Instance.OnCombatEnd(1);
                object[] call = missed[missed.Count - 1];
                Assert.Equal("ship_activity_over", call[0]);
                ((SelreNo.SelreNoCallback)call[2])(new JSONObject("[0,[[],0,[]]]"));

                var page = Assert.IsType<UISeaBattleVictoryPage>(UIManager.Instance.CurrentPage);
                Assert.Equal(UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY, page.PageID);
                Assert.True(page.OpenPara.HasField("activity_over_res"));
            }
            finally
            {
                missed.Clear();
                status.SetValue(client, was);
                SeaBattleManager.ReleaseCurrentInstance();
            }
        });
    }

    [Fact]
    public void TheClientsConnectionLostReachesALotteryWaitingOnItsRequest()
    {
        // GameMgr raised GameEvent.DE_NETWORKINGSTATE (120039) and LotteryData listened under
        // GameEvent.NETWORKING_STATE_REQUEST_FINISHED (120049); both are GameEventIDs.EID_CONNECTION_EVENT now.
        RunStarted(() =>
        {
            var lottery = new LotteryData();
            lottery.BRequesting = true;                               // a request whose answer never came
            try
            {
                GameMgr.Instance.ConnectionLost(null);                // as the network client hands it on

                Assert.False(lottery.BRequesting);
            }
            finally
            {
                lottery.Dispose();
            }
        });
    }

    const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

    // The real start (GameMgr through GameStart) on the host's first scene; the pages are registered with
    // UIManager as the program registers them.
    static void RunStarted(Action job)
    {
        var gameMgr = StartedGame.Start();
        try
        {
            job();
        }
        finally
        {
            StartedGame.Stop(gameMgr);
        }
    }
}
