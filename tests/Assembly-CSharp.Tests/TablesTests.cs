using System.IO;
using UnityEngine;
using Xunit;

// The shipped system table (Assets/StreamingAssets/sysconfig/systable): the first scene's VersionCheck copies it
// to Patch/sysconfig, GameMgr.BindLua starts DataMgr.LoadLocalConfig, and each job's rows read back through
// DataTableMgr's getters.
[Collection("PlayerLoop")]
public class TablesTests
{
    [Fact]
    public void TheStartCopiesAndLoadsTheShippedTableAndEachJobsRowsReadBack()
    {
        string patch = Application.persistentDataPath + "/Patch/";
        File.Delete(patch + "sysconfig/systable");                             // a fresh install
        File.Delete(patch + Common.s_AssetsMappingPkgName);
        var check = new GameObject("VersionCheck").AddComponent<VersionCheck>();
        for (int i = 0; i < 60 && !check.Ready; i++) PlayerLoop.Step();
        var gameMgr = StartedGame.Start();                                     // GameStart: Lua Main binds
        try
        {
            Assert.True(check.Ready);
            Assert.True(File.Exists(patch + "sysconfig/systable"));
            for (int i = 0; i < 60 && !DataMgr.Instance.LoadedLocalCfg; i++) PlayerLoop.Step();
            Assert.True(DataMgr.Instance.LoadedLocalCfg);
            Assert.True(ConfigData.Instance.Valid);

            var tables = DataTableMgr.Instance;
            // the battle: a hero, its avatar, skills and star step; the NPCs of a dungeon's wave and their role
            RoleTable captain = tables.GetRoleTable(10001);
            Assert.Equal("Captain", captain.Name);
            Assert.NotNull(tables.GetAvatarTable(captain.AvatarID));
            Assert.Equal(100, tables.GetSkillBaseTable(captain.SkillID).Items[0].Hurt);
            Assert.Equal("Broadside", tables.GetRoleSkillTable(captain.SskillID).SkillName);
            int buff = tables.GetSkillBaseTable(captain.SskillID).Items[0].BuffEffect;
            Assert.NotNull(tables.GetEffectTable(tables.GetRoleBuffTable(buff).EffectID));
            Assert.Single(tables.GetRoleBuffFunTable(buff).data);
            Assert.NotNull(tables.GetRoleStarUpAttrTable(10001));
            Assert.NotNull(tables.GetSkillUpTable(captain.FellowABS));
            Assert.Equal(2000, tables.GetBattleConfigTable().StartManaPercent);
            stSceneItem dungeon = tables.GetSceneTable(10001).Items[1000101];
            int npc = tables.GetSceneMonsterTable(dungeon.DungeonID).Items[0].Monsters[0];
            Assert.NotNull(tables.GetRoleTable(tables.GetNpcTable(npc).NpcId));
            Assert.NotNull(tables.GetRankNpcAttrTable(1));
            Assert.NotNull(tables.GetItemTable(30001));
            Assert.NotNull(tables.GetBulletTable(5001));
            Assert.NotNull(DataMgr.Instance.GetMapItemData(dungeon.DungeonID));   // its map, from the config bundle
            // the main city and its functions
            Assert.True(tables.GetFunctionOpenTable(FunctionID.Shop).open);
            Assert.Equal(1, tables.GetUISwitchTable(6).Status);
            Assert.Equal(2, tables.GetRedPointTable(ERedPointIDs.ERD_TASK_TOP).Pos.Count);
            Assert.Equal(100, GameMgr.Instance.LocalPlayerInfo.GetMaxExp(1));
            Assert.NotNull(tables.GetRoleVipLevelTable(1));
            Assert.NotNull(tables.GetVipChargeTable(1));
            Assert.Equal(1, tables.GetTaskInfoTable(1001).QuestType);
            // a shop, its goods and its refresh costs
            ShopTable shop = tables.GetShopTable((int)ShopType.Normal);
            Assert.Equal(FunctionID.Shop, shop.FunctionId);
            Assert.NotNull(tables.GetItemTable(tables.GetShopItemTable(2).ItemID));
            Assert.NotNull(tables.GetShopRefreshTable((int)ShopType.Normal));
            // the offline start: the first chapter and a random name
            Assert.NotNull(tables.GetSceneSettingTable(10001));
            Assert.False(string.IsNullOrEmpty(RandNameData.GetRandName()));

            // the mended slips: the combine table under its registered name, the magic-clash level of the day
            // (MagicClashSceneData passes type 10; Saturday, 6, is the third level's day), scene_alliance registered
            Assert.Equal(40001, new EquipItemNew(41001, 1).GetCombineID());
            Assert.Equal(3000303, new ResourceSceneItem(10, 1, 6).FightDungeonID);
            Assert.Equal(1, tables.GetSceneAllianceTable(10001, 1000101).id);
            // a hero's crit rate: its role's Crit (5) in ten-thousandths
            Assert.Equal(0.0005f, PlayerActor.CreateForRewardShow(10001).GetCrit());
            // equip_enchant_open keyed by required level (rows 10 and 20): a level-15 equipment may enchant once
            GameMgr.Instance.LocalPlayerInfo.Equip.SyncEquipItemList(new JSONObject("[]"));
            Assert.Equal(1, new EquipItemNew(41001, 15).CanRefineCount);
            // an activity day with no ranking or special rewards (neither table ships): the pages' lookups miss
            var rank = new RechargeRankRewardTable();
            Assert.Null(rank.GetRewardByIndex(1, 1, 0));
            Assert.Equal(-1, rank.GetRewardLengthByIndex(1, 1, 0));
            Assert.Equal(-1, new NewTurnTableSpecialRewardConfigTable().GetRewardInfoByDoubleIndex(1, 1, 0, 0));
        }
        finally
        {
            Object.DestroyImmediate(check.gameObject);
            StartedGame.Stop(gameMgr);
        }
    }
}
