using UnityEngine;
using Xunit;

// The dispatch rules the ids drive (issue 8): an event raised where the project raises it, under the
// name it was pointed at, reaches a listener registered under GameEventIDs; a page id opens the page
// registered for it.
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
    public void APageIdOpensThePageRegisteredForIt()
    {
        // The real start registers the pages (UIProtocol.RegisterUIPages); UIPlayerLevelUp's id was pointed at
        // UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP.
        var game = new GameObject("GameMgr");
        game.AddComponent<ResMgr>();
        var gameMgr = game.AddComponent<GameMgr>();
        var ui = new GameObject("UIManager");
        ui.AddComponent<UIManager>();
        var root = new GameObject("GameUIRoot");                     // the scene's UI root, with its spinner
        root.AddComponent<Canvas>();
        new GameObject("AnimeLoading").transform.SetParent(root.transform);
        try
        {
            for (int i = 0; i < 30 && gameMgr.LuaMgr == null; i++) PlayerLoop.Step();
            PlayerLoop.Run(5);
            LuaScriptMgr.Instance.DoString("MainCity = {}");  // the main city's module (not in the shipped data), not entered

            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP);
            // Asserted before its assets load: the shipped data lacks ui/pages, so a frame later it closes.

            Assert.IsType<UIPlayerLevelUp>(UIManager.Instance.CurrentPage);
            Assert.Equal(UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP, UIManager.Instance.CurrentOpenPageId);
        }
        finally
        {
            Object.DestroyImmediate(root);
            Object.DestroyImmediate(ui);
            Object.DestroyImmediate(game);
            if (LuaScriptMgr.Instance != null) LuaScriptMgr.Instance.Destroy();
        }
    }
}
