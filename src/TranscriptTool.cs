/*
 * Provides helpers for story scenes and their dungeons. They leave to the main city or world map
 * through the loading screen, step to the next chapter or dungeon, and read teams, enemies, drops
 * and chests from data tables. A lazily created single instance serves every caller. The methods
 * keep no state of their own and read the data table manager and the local player on each call.
 * Lookups return null or an empty list when a table row is absent, so callers check the result
 * before use.
 */
using System.Collections.Generic;
using System;
public class TranscriptTool
{
    public TranscriptTool()
    {
    }
    private static TranscriptTool _instance;
    /// <summary>
    /// Created on first access; later accesses return the same object.
    /// </summary>
    public static TranscriptTool Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TranscriptTool();
            }
            return _instance;
        }
    }
    public void ReturnToMainCityOrWorldMap(int fromType = 0, Dictionary<string, object> param = null)
    {
        JSONObject jsonObj = new JSONObject();
        // The destination follows where the player is now; both destinations use the main-city
        // music.
        if (GameMgr.Instance.IsInMainCity)
        {
            jsonObj.AddField("to", 1); // the main city, as BattleShareData opens the loading screen
            jsonObj.AddField("music", "Music_Maincity");
        }
        else
        {
            jsonObj.AddField("to", 2); // the world map
            jsonObj.AddField("music", "Music_Maincity");
        }
        jsonObj.AddField("from", fromType);
        // Extra parameters are added after the fixed fields, each converted with ToString, so the
        // loading screen receives every extra as a string.
        if (param != null && param.Count > 0)
        {
            foreach (KeyValuePair<string, object> keyValue in param)
            {
                jsonObj.AddField(keyValue.Key, keyValue.Value.ToString());
            }
        }
        UIManager.Instance.OpenScreen(603, jsonObj); // the loading screen
    }

    //获得下一个章节
    [NoToLua]
    public SceneItem GetNextSceneItem(int sceneType, int currentSceneId = -1)
    {
        // Builds a SceneItem for every row of the scene table on each call, keeps those of the
        // requested type, and sorts them with SceneItem's own ordering.
        Dictionary<int, TableBase> scenesDict = DataTableMgr.Instance.GetTableByName("scene");
        List<SceneItem> scenes = new List<SceneItem>();
        if (scenesDict == null) return null;
        SceneItem sceneItem = null;
        foreach (KeyValuePair<int, TableBase> sceneKV in scenesDict)
        {
            sceneItem = new SceneItem(sceneKV.Key);
            if (sceneItem != null && sceneItem.Type == sceneType)
            {
                scenes.Add(sceneItem);
            }
        }
        scenes.Sort();
        if (scenes != null && scenes.Count > 0)
        {
            // -1 asks for the first scene of the type. Otherwise the scene after the matching ID
            // is returned, or null when that ID is last or not present.
            if (currentSceneId == -1)
            {
                return scenes[0];
            }
            else
            {
                for (int i = 0; i < scenes.Count; i++)
                {
                    if (scenes[i].Id == currentSceneId && i + 1 < scenes.Count)
                    {
                        return scenes[i + 1];
                    }
                }
                return null;
            }
        }

        return null;
    }

    //判断当前副本是不是当前章节最后一个副本
    [NoToLua]
    public bool IsLastDungeon(DungeonItem dungeon)
    {
        if (dungeon == null) return false;
        SceneItem scene = new SceneItem(dungeon.ScreenId);
        if (scene == null) return false;
        // Delegates to the scene built from the dungeon's ScreenId.
        if (scene.IsLastDungeon(dungeon.Id))
        {
            return true;
        }
        return false;

    }

    //根据副本ID获取下一个副本（在同一章节内获取）
    [NoToLua]
    public DungeonItem GetNextDungeonItem(int sceneId, int dungeonId = -1)
    {
        SceneItem scene = new SceneItem(sceneId);
        if (scene != null && scene.DungeonItems != null && scene.DungeonItems.Length > 0)
        {

            // -1 returns the scene's first dungeon; otherwise the next one in array order, or null
            // when the ID is last or absent. Example: with IDs [101, 102], 101 gives 102 and 102
            // gives null.
            if (dungeonId == -1)
            {
                return scene.DungeonItems[0];
            }
            else
            {
                for (int i = 0; i < scene.DungeonItems.Length; i++)
                {
                    if (scene.DungeonItems[i].Id == dungeonId && i + 1 < scene.DungeonItems.Length)
                    {
                        return scene.DungeonItems[i + 1];
                    }
                }
                return null;
            }
        }
        return null;
    }

    /**
    * [1.0] 获取当前阵法
    */
    [NoToLua]
    public int[] GetCurrentTeam()
    {
        LocalPlayerInfoData playerInfoData = GameMgr.Instance.LocalPlayerInfo;
        // Reads the active team prefab. Empty slots become 0, so the array keeps one entry per
        // slot.
        TeamMember[] currentTeam = playerInfoData.FightTeamData.CurrentActiveTeamPrefab.TeamActors;
        int[] actorIdList = new int[currentTeam.Length];
        for (int i = 0; i < actorIdList.Length; i++)
        {
            if (currentTeam[i] != null)
            {
                actorIdList[i] = currentTeam[i].ActorId;
            }
            else
            {
                actorIdList[i] = 0;
            }
        }
        return actorIdList;
    }

    /**
     * [1.0] 返回副本敌人列表
     */
    [NoToLua]
    public List<PlayerActor> GetEnemyListByDungeonId(int dungeonId)
    {
        List<PlayerActor> EnemyList = new List<PlayerActor>();
        List<int> monsterIdList = new List<int>();
        //获取当前副本的野怪ID
        SceneMonsterTable monsTable = DataTableMgr.Instance.GetSceneMonsterTable(dungeonId);
        if (monsTable != null)
        {
            foreach (stSceneMonsterItem SceneItem in monsTable.Items)
            {
                // Items with wave 0 are skipped. The rest contribute each monster ID once, in
                // first-seen order.
                if (SceneItem.Wave != 0)
                {
                    foreach (int MonsterId in SceneItem.Monsters)
                    {
                        if (!monsterIdList.Contains(MonsterId))
                        {
                            monsterIdList.Add(MonsterId);
                        }
                    }
                }

            }
        }
        NpcTable npcTable = null;
        NpcBaseData npcData = null;
        PlayerActor tmpPlayer = null;
        foreach (int Npcid in monsterIdList)
        {
            npcTable = DataTableMgr.Instance.GetNpcTable(Npcid);
            // IDs without an NPC table row are left out, so the result can be shorter than the ID
            // list.
            if (npcTable != null)
            {
                npcData = new NpcBaseData(Npcid);
                tmpPlayer = PlayerActor.CreatePlayerActor(npcData.fellowId, npcData);
                EnemyList.Add(tmpPlayer);
            }
        }
        return EnemyList;
    }

    /**
     * [1.0] 返回显示的boss、怪列表
     */
    [NoToLua]
    public List<int> GetShowEnemyMonsterOrBossByDungeon(DungeonItem dungeonItem, bool isBoss = false)
    {

        if (dungeonItem == null)
        {
            return null;
        }
        List<int> monsterIdOrBossIdList = null;
        if (isBoss)
        {
            monsterIdOrBossIdList = dungeonItem.ShowEnemyBoss;
        }
        else
        {
            monsterIdOrBossIdList = dungeonItem.ShowEnemyMonster;
        }

        return monsterIdOrBossIdList;
    }

    /**
     * [1.0] 获取副本掉落
     * isFirst: true 首次掉落 false 普通掉落
     */
    [NoToLua]
    public List<VirtualItem> GetDropVirtualListByDungeonId(int sceneId, int dungeonId, bool isFirst)
    {
        List<VirtualItem> virtualItemList = new List<VirtualItem>();
        // First drops come from the first-drop table. When the dungeon has no row there, the
        // normal scene drop list is used, the same one the else branch reads.
        if (isFirst)
        {
            FirstDropTable firstDropTable = DataTableMgr.Instance.GetFirstDropTable(dungeonId);
            if (firstDropTable != null)
            {
                foreach (ItemData dropItem in firstDropTable.FirstDrop)
                {
                    virtualItemList.Add(VirtualItem.Creator(dropItem.ID, dropItem.Type, dropItem.Count));
                }
            }
            // A row with an empty FirstDrop still counts as found and yields an empty list.
            if (firstDropTable == null)
            {
                SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable(sceneId);
                stSceneItem tmpItem;
                if (sceneTable != null && sceneTable.Items.TryGetValue((int)dungeonId, out tmpItem))
                {
                    foreach (int dropListItem in tmpItem.DropList)
                    {
                        virtualItemList.Add(VirtualItem.Creator(dropListItem));
                    }
                }
            }
        }
        else
        {
            SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable(sceneId);
            stSceneItem tmpItem;
            if (sceneTable != null && sceneTable.Items.TryGetValue((int)dungeonId, out tmpItem))
            {
                foreach (int dropListItem in tmpItem.DropList)
                {
                    virtualItemList.Add(VirtualItem.Creator(dropListItem));
                }
            }
        }
        return virtualItemList;
    }

    /*
   * [1.0] 根据sceneId获取宝箱IdList
   */
    [NoToLua]
    public List<int> GetBoxIdListBySceneId(int sceneId)
    {
        SceneSettingTable sceneSettingTable = DataTableMgr.Instance.GetSceneSettingTable(sceneId);
        // An empty chest list is reported as null, so callers need only a null check.
        if (sceneSettingTable != null && sceneSettingTable.Chest != null && sceneSettingTable.Chest.Count > 0)
        {
            return sceneSettingTable.Chest;
        }

        return null;
    }

    [NoToLua]
    public VirtualItem[] GetVirtualItemListByBoxId(int boxId)
    {
        BoxData boxData = new BoxData(boxId);
        if (boxData != null)
        {
            return boxData.BoxContent;
        }
        return null;
    }

}
