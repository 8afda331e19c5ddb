/*
 * Draws and runs the relic battle map. It loads node positions from a JSON config and buildings
 * and connections from a data table. Building, path and player objects are cloned from hidden
 * template children. LoadMap must come first: it empties everything, loads positions, then builds,
 * because buildings are placed through GetPos. Event handlers look up the cached allPlayers and
 * allBuilds arrays, which are refreshed whenever objects are created. Players announced by events
 * are queued and built on the next Update, and clicks on buildings are checked here before a move
 * is requested from the relic fight manager.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using DarkTonic.MasterAudio;


/// <summary>
/// Because of ExecuteInEditMode, Start, Update and OnDestroy also run in the editor, so loading and
/// event wiring are guarded by Application.isPlaying; in the editor the map is built through the
/// public Load/Rebuild methods instead.
/// </summary>
[ExecuteInEditMode]
public class FillRelicMap : MonoBehaviour {
    public const string relic_package_name = "res/atlas_relic";



    public int mapId;
    public string mapName;

    /// <summary>
    /// Node coordinates indexed by map position minus one, so position 1 is element 0.
    /// </summary>
    List<Vector3> positions;
    List<WarMapBuildInfo> buildInfos;
    /// <summary>
    /// Undirected connections between positions; AddPath keeps at most one entry per unordered
    /// pair.
    /// </summary>
    List<RelicPathInfo> paths;
    public const float player_position_offset = 50f;
    public static Color my_color = Color.yellow;
    public static Color my_team_color = Color.green;
    public static Color enemy_team_color = Color.red;

    public static void PushLog (string msg) {
    }

    /// <summary>
    /// Players reported by the add-player event, held until Update creates their objects.
    /// </summary>
    List<ProtoNewAllianceWarJoin_player_info> newPlayers = new List<ProtoNewAllianceWarJoin_player_info>();

    public int BuildCount {
        get {
            return null != buildInfos ? buildInfos.Count : 0;
        }
    }

    private void Start()
    {
       
        // The map is loaded only when the manager already has a map id and fight info; events are
        // registered regardless, so later updates still reach this object.
        if (Application.isPlaying)
        {
            if (RelicFightMgr.Instance.RelicMapId>0&&null!= RelicFightMgr.Instance.RelicFightInfo)
            {
                LoadMap(RelicFightMgr.Instance.RelicMapId);
                BuildPlayers();
            }
            RegisterEvents();
        }
        
    }

    void RegisterEvents()
    {
        EventMgr.Instance.AddEventListener(EventEnum.Relic_Battle_Add_Player, OnNewPlayer);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_BUILD_STATUS, OnBuildStatus);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_MOVE, OnPlayerMove);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_BATTLE, OnBattle);
        EventMgr.Instance.AddEventListener(EventEnum.Relic_Battle_Player_Arrived, OnPlayerArrived);

        EventMgr.Instance.AddEventListener(EventEnum.Relic_Battle_Mvp_Changed, OnMvpChanged);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_RELIVE, OnPlayerRelive);
    }

    void RemoveEvents()
    {
        EventMgr.Instance.RemoveEventListener(EventEnum.Relic_Battle_Add_Player, OnNewPlayer);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_BUILD_STATUS, OnBuildStatus);

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_MOVE, OnPlayerMove);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_BATTLE, OnBattle);
        EventMgr.Instance.RemoveEventListener(EventEnum.Relic_Battle_Player_Arrived, OnPlayerArrived);

        EventMgr.Instance.RemoveEventListener(EventEnum.Relic_Battle_Mvp_Changed, OnMvpChanged);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_RELIVE, OnPlayerRelive);
    }

    void OnPlayerRelive(CoreEvent ev)
    {
        // Players are matched by reference, so the event must carry the same info object the
        // player component holds.
        ProtoNewAllianceWarJoin_player_info player = ev.Data as ProtoNewAllianceWarJoin_player_info;
        if (null == allPlayers)
            return;
        for (int i = 0; i < allPlayers.Length; i++)
        {
            if (allPlayers[i].playerInfo == player)
            {
                allPlayers[i].UpdateLife();
            }
        }
    }

    void OnMvpChanged(CoreEvent ev)
    {
        if (null == allPlayers)
            return;
        for (int i = 0; i < allPlayers.Length; i++)
        {
            allPlayers[i].UpdateMvp();
        }
    }

    /// <summary>
    /// Mirrors Start: listeners are only registered in play mode, so only then are they removed.
    /// </summary>
    void OnDestroy()
    {
        
        if (Application.isPlaying)
        {
            RemoveEvents();
        }
           

    }

    void OnNewPlayer(CoreEvent ev)
    {
        ProtoNewAllianceWarJoin_player_info player = ev.Data as ProtoNewAllianceWarJoin_player_info;
        // Object creation is deferred to Update; this handler only queues the player.
        newPlayers.Add(player);

        // Hides and then shows the revive effect under that player's object, so the effect object
        // is turned back on even if it was already visible.
        UIUtility.SetVisible(transform, string.Format("Players/Player_{0}_{1}/FX_UIRelicBattle_ShipRevive", player.cid, player.serverid), false);
        UIUtility.SetVisible(transform, string.Format("Players/Player_{0}_{1}/FX_UIRelicBattle_ShipRevive", player.cid, player.serverid), true);
    }

    void OnPlayerMove(CoreEvent ev)
    {
        if (null == allPlayers)
            return;
        ProtoNewAllianceWarJoin_player_info player = ev.Data as ProtoNewAllianceWarJoin_player_info;
        for (int i = 0; i < allPlayers.Length; i++)
        {
            // Only the first matching player is started, then the loop stops.
            if(allPlayers[i].playerInfo==player)
            {
                allPlayers[i].StartMove();
                break;
            }
        }
    }

    void OnPlayerArrived(CoreEvent ev)
    {
        if (null == allBuilds)
            return;
        ProtoNewAllianceWarJoin_player_info player = ev.Data as ProtoNewAllianceWarJoin_player_info;
        // Only arrivals of the local player matter here; the building at the arrival position is
        // notified.
        if(player == RelicFightMgr.Instance.MyPlayerInfo)
        {
            for (int i = 0; i < allBuilds.Length; i++)
            {
                if(allBuilds[i].buildMapInfo.pos==player.pos_end)
                {
                    allBuilds[i].OnMyPlayerArrived();
                    break;
                }
            }
        }
    }

    void OnBuildStatus(CoreEvent ev)
    {
        if (null == allBuilds)
            return;
        ProtoSyncNewAllianceWarBuildStatus status = ev.Data as ProtoSyncNewAllianceWarBuildStatus;
        for (int i = 0; i < allBuilds.Length; i++)
        {
            // A building is refreshed at most once per event, even if its position appears several
            // times in the status list.
            for (int n = 0; n < status.build_status_list.Length; n++)
            {
                if (allBuilds[i].buildMapInfo.pos == status.build_status_list[n].build_id)
                {
                    allBuilds[i].UpdateContent(true);
                    break;
                }
            }
        }
    }

    void OnBattle(CoreEvent ev)
    {
        ProtoSyncNewAllianceWarBattleInfo battleInfo = ev.Data as ProtoSyncNewAllianceWarBattleInfo;
        for (int i = 0; i < battleInfo.battle_info_list.Length; i++)
        {
            ProcessBattle(battleInfo.battle_info_list[i]);
        }
    }

    void ProcessBattle(ProtoSyncNewAllianceWarBattleInfo_battle_info_list info)
    {
        if (null == allPlayers)
            return;
        FillRelicPlayer leftPlayer = null;
        FillRelicPlayer rightPlayer = null;
        // Players are matched by cid only; a missing left or right player aborts the whole battle
        // entry with an error log.
        for (int i = 0; i < allPlayers.Length; i++)
        {
            if (allPlayers[i].playerInfo.cid == info.left_cid)
            {
                leftPlayer = allPlayers[i];
            }
            else if (allPlayers[i].playerInfo.cid == info.right_cid)
            {
                rightPlayer = allPlayers[i];
            }
        }
        if (null == leftPlayer||null ==rightPlayer)
        {
            Log.E("战斗信息处理失败，无法找到相应的角色对象！");
            return;
        }
        // If either fighter holds a position (value above zero), the fight happens at a building
        // and plays at once; otherwise both are moving toward each other on the same path.
        if(RelicFightMgr.Instance.GetPlayerHoldPos(leftPlayer.playerInfo)>0|| RelicFightMgr.Instance.GetPlayerHoldPos(rightPlayer.playerInfo)>0)
        {
            PlayBattle(leftPlayer, rightPlayer, info);
            string leftId = string.Format("Player_{0}_{1}", leftPlayer.playerInfo.cid, leftPlayer.playerInfo.serverid);
            string rightId = string.Format("Player_{0}_{1}", rightPlayer.playerInfo.cid, rightPlayer.playerInfo.serverid);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.Realc_Battle_Player_Notice_Dead,leftId));
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.Realc_Battle_Player_Notice_Dead, rightId));
        }
        else
        {
            // Remaining gap is the path length minus what each side has already covered. Example:
            // length 10, left moved 2 s at speed 1 and right 1 s at speed 2, so 10 - 2 - 2 = 6,
            // and at combined speed 3 they meet after 2 s.
            float distance = GetLength(leftPlayer.playerInfo.pos_start, leftPlayer.playerInfo.pos_end);
            distance -= leftPlayer.moveTime * leftPlayer.speed;
            distance -= rightPlayer.moveTime * rightPlayer.speed;

            float time = distance / (leftPlayer.speed + rightPlayer.speed);

            Log.D("ProcessBattle distance {0}, left:{1},{2}, right:{3},{4}, delay {5}", distance, leftPlayer.moveTime, leftPlayer.speed, rightPlayer.moveTime, rightPlayer.speed, time);
            StartCoroutine(DelayPlayBattle(leftPlayer, rightPlayer, info, time));
        }
        
    }

    void PlayBattle(FillRelicPlayer leftPlayer, FillRelicPlayer rightPlayer, ProtoSyncNewAllianceWarBattleInfo_battle_info_list info)
    {

        // Records who the local player is fighting and logs a win or loss message from the local
        // player's side; when neither fighter is the local player, the stored enemy is cleared.
        if (leftPlayer.playerInfo == RelicFightMgr.Instance.MyPlayerInfo)
        {
            RelicFightMgr.Instance.myEnemyInfo = rightPlayer.playerInfo;

            if (RelicFightMgr.Instance.IsPlayerDead(leftPlayer.playerInfo))
            {
                PushLog(string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_ENEMY_BEAT_ME"), rightPlayer.playerInfo.nick_name));
            }
            else if (RelicFightMgr.Instance.IsPlayerDead(rightPlayer.playerInfo))
            {
                PushLog(string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BEAT_ENEMY"), rightPlayer.playerInfo.nick_name));
                // The select-player event is raised only when the local player is on the left and
                // wins.
                EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.Relic_Battle_Select_Player, null));
            }
                
        }
        else if (rightPlayer.playerInfo == RelicFightMgr.Instance.MyPlayerInfo)
        {
            RelicFightMgr.Instance.myEnemyInfo = leftPlayer.playerInfo;
            if (RelicFightMgr.Instance.IsPlayerDead(rightPlayer.playerInfo))
            {
                PushLog(string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_ENEMY_BEAT_ME"), leftPlayer.playerInfo.nick_name));
            }
            else if (RelicFightMgr.Instance.IsPlayerDead(leftPlayer.playerInfo))
            {
                PushLog(string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BEAT_ENEMY"), leftPlayer.playerInfo.nick_name));
            }
        }
        else
        {
            RelicFightMgr.Instance.myEnemyInfo = null;
        }

        leftPlayer.PlayerBattle();
        rightPlayer.PlayerBattle();

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.Relic_Battle_Update_Players_Ui, null));
    }

    IEnumerator DelayPlayBattle(FillRelicPlayer leftPlayer, FillRelicPlayer rightPlayer, ProtoSyncNewAllianceWarBattleInfo_battle_info_list info, float delayTime)
    {
        // The delay is split into whole half-second steps, each re-sending the dead notice for
        // both players, followed by the leftover. Example: 1.7 s gives 3 steps of 0.5 s, then a
        // final 0.2 s wait before the battle plays.
        int count = (int)(delayTime / 0.5f);
        string left = string.Format("Player_{0}_{1}", leftPlayer.playerInfo.cid, leftPlayer.playerInfo.serverid);
        string right = string.Format("Player_{0}_{1}", rightPlayer.playerInfo.cid, rightPlayer.playerInfo.serverid);
        while (count >= 1)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.Realc_Battle_Player_Notice_Dead, left));
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.Realc_Battle_Player_Notice_Dead, right));
            yield return new WaitForSeconds(0.5f);
            delayTime -= 0.5f;
            count--;
        }
        yield return new WaitForSeconds(delayTime);
        

        PlayBattle(leftPlayer, rightPlayer,info);
    }


    /// <summary>
    /// Adds a building without checking for an existing one at the same position.
    /// </summary>
    public void AddBuild(int pos, int type)
    {
        if (null == buildInfos)
            buildInfos = new List<WarMapBuildInfo>();
            var newBuild = new WarMapBuildInfo();
            newBuild.pos = pos;
            newBuild.build_type = type;
            buildInfos.Add(newBuild);
    }

    /// <summary>
    /// Paths are undirected: a pair given in either order updates the existing entry's length
    /// instead of adding a second one.
    /// </summary>
    public void AddPath(int start, int end, int length)
    {
        if (null == paths)
            paths = new List<RelicPathInfo>();
        bool exist = false;
        for (int i = 0; i < paths.Count; i++)
        {
            if ((paths[i].start == start && paths[i].end == end) ||
                (paths[i].start == end && paths[i].end == start)
                )
            {
                paths[i].length = length;
                exist = true;
                break;
            }
        }
        if(!exist)
        {
            RelicPathInfo newPath = new RelicPathInfo();
            newPath.start = start;
            newPath.end = end;
            newPath.length = length;
            paths.Add(newPath);
        }
    }

    /// <summary>
    /// Nothing is removed unless both endpoints are known buildings; otherwise the first path
    /// joining them in either direction is deleted.
    /// </summary>
    public void RemovePath(int start,int end)
    {
        var startBuild = GetBuildByPos(start);
        var endBuild = GetBuildByPos(end);
        if (null == startBuild || null == endBuild)
            return;
        if(null != paths)
        {
            for (int i = 0; i < paths.Count; i++)
            {
                if ((paths[i].start == start && paths[i].end == end) ||
                    (paths[i].start == end && paths[i].end == start)
                    )
                {
                    paths.RemoveAt(i);
                    break;
                }
            }
        }
    }

    public void UpdateContent()
    {
    }

    public void RebuildBuilds()
    {

        // The "Build" child is a hidden template; every other child is destroyed, looping
        // backwards so removals don't shift the indices still to visit.
        Transform builds = transform.Find("Builds");
        Transform buildOrigin = builds.Find("Build");
        buildOrigin.gameObject.SetActive(false);
        for (int i = builds.childCount - 1; i >= 0; i--)
        {
            Transform obj = builds.GetChild(i);
            if (obj != buildOrigin)
                GameObject.DestroyImmediate(obj.gameObject);
        }
        if (null == buildInfos)
            return;
        for (int i = 0; i < buildInfos.Count; i++)
        {
            // Each clone gets its data, world position from GetPos and a click handler; the data
            // entry is shared with buildInfos, not copied.
            GameObject go = GameObject.Instantiate(buildOrigin.gameObject,builds);
            go.name = "Build" + buildInfos[i].pos;
            Vector3 newPos = GetPos(buildInfos[i].pos);
            go.transform.localScale = Vector3.one;
            go.transform.position = newPos;
            FillRelicBuild fRelicBuild = go.GetComponent<FillRelicBuild>();
            fRelicBuild.buildMapInfo = buildInfos[i];


            fRelicBuild.UpdateContent(false);

            go.SetActive(true);
            // The position is copied into a per-iteration local so each click handler keeps its
            // own building's position.
            int buildPos = buildInfos[i].pos;
            UIUtility.AddButtonListenerByPath(go.transform, "Image",
            ()=>
            {
                OnClickBuild(buildPos);
            });
        }

        // GetComponentsInChildren skips inactive objects by default, so the hidden template is
        // left out of allBuilds.
        allBuilds = gameObject.GetComponentsInChildren<FillRelicBuild>();
    }

    FillRelicPlayer[] allPlayers;
    FillRelicBuild[] allBuilds;

    void BuildPlayers()
    {
        Transform players = transform.Find("Players");
        Transform playerOrigin = players.Find("Player");
        // The template is deactivated before cloning, so clones are switched on explicitly and the
        // template stays out of allPlayers.
        playerOrigin.gameObject.SetActive(false);
        ProtoNewAllianceWarJoin_player_info[] playerInfos = RelicFightMgr.Instance.RelicFightInfo.player_info;
        for (int i = 0; i < playerInfos.Length; i++)
        {
            BuildPlayer(playerInfos[i],players,playerOrigin);
        }
        
        allPlayers = gameObject.GetComponentsInChildren<FillRelicPlayer>();

        SetMyPlayerFront();
    }

    void SetMyPlayerFront()
    {
        ProtoNewAllianceWarJoin_player_info myPlayer = RelicFightMgr.Instance.MyPlayerInfo;
        for (int i = 0; i < allPlayers.Length; i++)
        {
            if (allPlayers[i].playerInfo == myPlayer)
            {
                // Moving the local player's object to last sibling draws it above the other
                // players.
                allPlayers[i].transform.SetAsLastSibling();
                break;
            }
        }
    }

    

    /// <summary>
    /// When called from Update, both parents are found by name, since no transforms are passed.
    /// </summary>
    void BuildPlayer(ProtoNewAllianceWarJoin_player_info playerInfo, Transform players  = null,Transform playerOrigin = null)
    {
        if(null == players)
            players = transform.Find("Players");
        if (null == playerOrigin)
            playerOrigin = players.Find("Player");

        GameObject go = GameObject.Instantiate(playerOrigin.gameObject, players);
        go.name = "Player_" + playerInfo.cid + "_" + playerInfo.serverid;
        go.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
        FillRelicPlayer player = go.GetComponent<FillRelicPlayer>();
        

        player.map = this;
        player.playerInfo = playerInfo;
        player.FirstUpdateContent();

        go.SetActive(true);
        PushLog(string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_NEW_PLAYER"), playerInfo.nick_name));
    }

    void OnClickBuild(int pos)
    {
        // Clicks are ignored while the local player is moving (a destination set and different
        // from the start) or dead.
        if (RelicFightMgr.Instance.MyPlayerInfo.pos_end > 0 && RelicFightMgr.Instance.MyPlayerInfo.pos_end != RelicFightMgr.Instance.MyPlayerInfo.pos_start)
        {
            return;
        }
        if (RelicFightMgr.Instance.IsPlayerDead(RelicFightMgr.Instance.MyPlayerInfo))
        {
            return;
        }
        if (RelicFightMgr.Instance.IsReadyTime())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_READTIME_NOT_MOVE"));
            return;
        }
        // Clicking the building the player already stands on sends a move to that same position,
        // but only once the battle cooldown has passed; otherwise the remaining seconds, rounded
        // up, are logged.
        if(pos == RelicFightMgr.Instance.MyPlayerInfo.pos_start)
        {
            if(Time.unscaledTime<RelicFightMgr.Instance.MyPlayerBattleResetTime)
            {
                PushLog(string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_CD"), Mathf.CeilToInt(RelicFightMgr.Instance.MyPlayerBattleResetTime - Time.unscaledTime)));
            }
            else
            {
                RelicFightMgr.Instance.RequestMove(pos);
            }
                
            return;
        }
        if(CanMove(RelicFightMgr.Instance.MyPlayerInfo.pos_start,pos))
        {
            // Either alliance's start position can only be entered by members of that alliance.
            if (pos == RelicFightMgr.Instance.GetStartPos(RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id)
                || pos == RelicFightMgr.Instance.GetStartPos(RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_id))
            {
                if (RelicFightMgr.Instance.GetStartPos(RelicFightMgr.Instance.MyPlayerInfo.alliance_id) != pos)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_CAN_MOVE_ENEMY_HAME"));
                    return;
                }
            }

            RelicFightMgr.Instance.RequestMove(pos);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_MOVE_NOT_CAN_ARRIVE"));
        }
        
    }

    public void RebuildPaths()
    {
        Transform pathsParent = transform.Find("Paths");
        Transform origin = pathsParent.Find("PathPoint");

        // Every child except the "PathPoint" template is destroyed; each path then gets a new
        // empty object whose FillRelicPath places the dots.
        for (int i = pathsParent.childCount - 1; i >= 0; i--)
        {
            Transform obj = pathsParent.GetChild(i);
            if (obj != origin)
                GameObject.DestroyImmediate(obj.gameObject);
        }

        
        if (null == paths)
            return;

        for (int i = 0; i < paths.Count; i++)
        {
            

            RelicPathInfo pathInfo = paths[i];
            GameObject go = new GameObject(string.Format("Path_{0}_{1}", pathInfo.start, pathInfo.end));
            go.transform.SetParent(pathsParent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            FillRelicPath fRelicPath = go.AddComponent<FillRelicPath>();
            fRelicPath.start = pathInfo.start;
            fRelicPath.end = pathInfo.end;
            fRelicPath.length = pathInfo.length;
            fRelicPath.pathPointGo = origin.gameObject;
            fRelicPath.relicMap = this;
            fRelicPath.UpdateContent();


        }
    }

    public WarMapBuildInfo GetBuildByPos(int pos)
    {
        if (null == buildInfos)
            return null;
        for (int i = 0; i < buildInfos.Count; i++)
        {
            if (buildInfos[i].pos == pos)
                return buildInfos[i];
        }
        return null;
    }

    /// <summary>
    /// Positions are 1-based: GetPos(1) returns positions[0]; a position beyond the list gives
    /// Vector3.zero.
    /// </summary>
    public Vector3 GetPos(int pos)
    {
        if(pos>positions.Count)
        {
            return Vector3.zero;
        }
        return positions[pos - 1];
    }

    public Vector3 GetPlayerPos(int pos,int alliance_id)
    {
        // Any alliance id other than the left alliance's counts as the right side.
        int allianceIdx = (alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id) ? 0 : 1;
        // The offset is converted into world space by the map's transform, so it follows the map's
        // scale and rotation; left-side players sit on one side of the node and right-side players
        // on the other.
        Vector3 off = transform.TransformVector(new Vector3(player_position_offset, 0, 0));
        if (allianceIdx == 0)
        {
            return GetPos(pos) - off;
        }
        else
        {
            return GetPos(pos) + off;
        }
    }

    public Vector3 GetPlayerRandomPos(int pos, int alliance_id)
    {
        int allianceIdx = (alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id) ? 0 : 1;
        // The float overload of Random.Range is used because the offset is a float, so the
        // vertical jitter is half of a value in [-50, 50], that is between -25 and 25 before
        // transforming.
        Vector3 off = transform.TransformVector(new Vector3(player_position_offset, 0.5f*UnityEngine.Random.Range(-50,player_position_offset), 0));
        if (allianceIdx == 0)
        {
            return GetPos(pos) - off;
        }
        else
        {
            return GetPos(pos) + off;
        }
    }

    /// <summary>
    /// Returns 0 when no path joins the two positions in either direction.
    /// </summary>
    public float GetLength(int start,int end)
    {
        if (null == paths)
            return 0;
        for(int i=0;i<paths.Count;i++)
        {
            if ((paths[i].start == start && paths[i].end == end) ||
                    (paths[i].start == end && paths[i].end == start)
                    )
            {
                return paths[i].length;
            }
        }
        return 0;
    }

    public void Rebuild()
    {
        RebuildBuilds();
        RebuildPaths();
    }

    public void LoadMap(int id)
    {
        // Clearing first wipes the previous map; positions then have to be loaded before builds,
        // because Rebuild places objects with GetPos.
        ClearAll();
        mapId = id;
        LoadPositionInfo();
        LoadBuilds();
    }
    

    void LoadPositionInfo()
    {
        TextAsset text = ResMgr.Instance.LoadTextAsset("config", "relic_map_pos.bytes");
        JSONObject json = new JSONObject(text.text);
        for (int n = 0; n < json.Count; n++)
        {
            // Only the first config entry whose id matches is used; if none matches, mapName and
            // positions keep their cleared values.
            if (json[n]["id"].i == mapId)
            {
                mapName = json[n]["name"].str;
                LoadPositionInfoFormJson(json[n]["pos"]);
                break;
            }
        }
    }

    void LoadBuilds()
    {
        // The lists are reset first so they are empty, not null, when the map table is missing.
        buildInfos = new List<WarMapBuildInfo>();
        paths = new List<RelicPathInfo>();

        var mapTable = DataTableMgr.Instance.GetRelicMapTable(mapId);
        if (null == mapTable)
            return;
        // A copy of the table's list is used, so ClearBuilds clearing buildInfos leaves the table intact.
        buildInfos = new List<WarMapBuildInfo>(mapTable.map_builds);
        paths = new List<RelicPathInfo>();

        for (int i = 0; i < buildInfos.Count; i++)
        {
            // Each round_point entry is a neighbour position and a length; a connection listed by
            // both of its buildings still becomes one path because AddPath merges reversed pairs.
            for (int j = 0; j < buildInfos[i].round_point.Length; j++)
            {
                AddPath(buildInfos[i].pos, buildInfos[i].round_point[j][0], buildInfos[i].round_point[j][1]);
            }
        }

        Rebuild();
    }

    void LoadPositionInfoFormJson(JSONObject json)
    {
        positions = new List<Vector3>();
        for (int i = 0; i < json.Count; i++)
        {
            // Config coordinates are integers in thousandths: 12500 becomes 12.5.
            positions.Add(new Vector3((float)json[i][0].i * 0.001f, (float)json[i][1].i * 0.001f, (float)json[i][2].i * 0.001f));
        }
    }

    void Update()
    {
        // Queued players are created here on the main update, then the cached player array and
        // draw order are refreshed so event handlers see them.
        if(newPlayers.Count>0)
        {
            for (int i = 0; i < newPlayers.Count;i++ )
            {
                BuildPlayer(newPlayers[i]);
            }
            newPlayers.Clear();
            allPlayers = gameObject.GetComponentsInChildren<FillRelicPlayer>();
            SetMyPlayerFront();
        }
    }

    /// <summary>
    /// Clears data lists and generated children; the "Build" and "PathPoint" templates are spared,
    /// while every child of "Points" is removed.
    /// </summary>
    public void ClearAll()
    {
        ClearBuilds();
            
        if (null != positions)
            positions.Clear();

        Transform points = transform.Find("Points");
        points.RemoveAllChildImmediate();
            

        if (null != paths)
            paths.Clear();
       

        Transform pathsParent = transform.Find("Paths");
        pathsParent.RemoveAllChildImmediate(new string[] { "PathPoint" });
    }

    public void ClearBuilds()
    {
        if (null != buildInfos)
            buildInfos.Clear();
        Transform builds = transform.Find("Builds");
        builds.RemoveAllChildImmediate(new string[] { "Build" });
    }

    /// <summary>
    /// Movement is allowed only along a direct path between the two positions, in either direction.
    /// </summary>
    bool CanMove(int start,int end)
    {
        if (null == paths)
            return false;
        for (int i = 0; i < paths.Count; i++)
        {
            if ((paths[i].start == start && paths[i].end == end) ||
                    (paths[i].start == end && paths[i].end == start)
                    )
                return true;
        }
        return false;
    }

}
