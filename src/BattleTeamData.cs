/*
 * Keeps the player's battle line-ups: one five-slot array of fellow ids with a captain id per
 * scene type, plus named preset teams with their own captains. Save and Load move both sets to and
 * from PlayerPrefs under keys prefixed with the local player's id. Reading a scene team zeroes ids
 * of fellows missing from the inventory and packs the filled slots to the front. Construction
 * reads GameMgr's local player, so that player must already exist.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 本类用来数据跨场景时，处理英雄相关的部分
/// </summary>
public class BattleTeamData
{
    /// <summary>
    /// Scene type to a list of five fellow ids, where 0 marks an empty slot.
    /// </summary>
    private Dictionary<int, List<int>> mDicTeams;
    private Dictionary<int, int> mDicCaptains;
    /// <summary>
    /// Preset name to five fellow ids; the array given to SetPrefabTeam is stored as is and handed
    /// back by GetPrefabTeamData, so callers share it.
    /// </summary>
    private Dictionary<string, int[]> mPrefabTeams;
    private Dictionary<string, int> mPrefabTeamCaptains;

    private FellowData mFellowData;

    public BattleTeamData()
    {
        Initialize();
    }

    private void Initialize()
    {
        mDicTeams = new Dictionary<int, List<int>>();
        mPrefabTeams = new Dictionary<string, int[]>();
        mDicCaptains = new Dictionary<int, int>();
        mPrefabTeamCaptains = new Dictionary<string, int>();
        mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
    }

    /// <summary>
    /// Presets are saved by position: a count, each name under "team.prefab.key{i}", its team under
    /// "team.prefab.{i}" and its captain under "team.prefab.captain.{i}". Scene teams are saved
    /// under their scene type, with all types joined in "team.type.keys".
    /// </summary>
    public void Save()
    {
        string pid = GameMgr.Instance.LocalPlayerInfo.ID.ToString();

        PlayerPrefs.SetInt(pid + "team.prefab.count", mPrefabTeams.Count);
        if (mPrefabTeams.Count > 0)
        {
            string[] key = new string[mPrefabTeams.Keys.Count];
            mPrefabTeams.Keys.CopyTo(key, 0);
            for (int i = 0; i < key.Length; i++)
            {
                PlayerPrefs.SetString(string.Concat(pid, "team.prefab.key", i), key[i]);
            }
            for (int i = 0; i < key.Length; i++)
            {
                int[] t = mPrefabTeams[key[i]];
                // Writes exactly five ids, for example "12,7,0,0,0", so each stored array needs at
                // least five entries.
                PlayerPrefs.SetString(pid + "team.prefab." + i, string.Format("{0},{1},{2},{3},{4}", t[0], t[1], t[2], t[3], t[4]));
                PlayerPrefs.SetString(pid + "team.prefab.captain." + i, mPrefabTeamCaptains[key[i]].ToString());
            }
            key = null;
        }

        PlayerPrefs.SetInt(pid + "team.type.count", mDicTeams.Count);
        if (mDicTeams.Count > 0)
        {
            int[] key = new int[mDicTeams.Count];
            mDicTeams.Keys.CopyTo(key, 0);
            // Joins the scene types with commas, so types 1 and 3 become "1,3", which Load splits
            // again.
            string strkey = key[0].ToString();
            for (int i = 1; i < key.Length; i++)
            {
                strkey = string.Format("{0},{1}", strkey, key[i]);
            }
            PlayerPrefs.SetString(pid + "team.type.keys", strkey);
            foreach (KeyValuePair<int, List<int>> item in mDicTeams)
            {
                List<int> t = item.Value;
                PlayerPrefs.SetString(pid + "team.type." + item.Key, string.Format("{0},{1},{2},{3},{4}", t[0], t[1], t[2], t[3], t[4]));
                // A scene type with no captain set is saved as 0 through GetCaptainID.
                PlayerPrefs.SetString(pid + "team.type.captain." + item.Key, string.Format("{0}", GetCaptainID(item.Key)));
            }
            key = null;
        }
    }

    /// <summary>
    /// Adds to whatever is already in memory. Presets are added with Add, so a name already held
    /// cannot be loaded again, whereas scene types and captains already present are skipped, so
    /// values in memory win.
    /// </summary>
    public void Load()
    {
        string pid = GameMgr.Instance.LocalPlayerInfo.ID.ToString();
        Log.d("ID:" + pid + "--------------------------------");

        if (PlayerPrefs.HasKey(pid + "team.prefab.count"))
        {
            int count = PlayerPrefs.GetInt(pid + "team.prefab.count");
            if (count > 0)
            {
                string[] key = new string[count];
                for (int i = 0; i < count; i++)
                {
                    key[i] = PlayerPrefs.GetString(pid + "team.prefab.key" + i);
                }

                for (int i = 0; i < count; i++)
                {
                    // string.Format on pid plus the pattern builds the same key that Save built by
                    // concatenation.
                    string strTeam = PlayerPrefs.GetString(string.Format(pid + "team.prefab.{0}", i));
                    string strCaptain = PlayerPrefs.GetString(string.Format(pid + "team.prefab.captain.{0}", i));

                    string[] parts = strTeam.Split(',');
                    mPrefabTeams.Add(key[i], new int[] {int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 
					    int.Parse(parts[3]), int.Parse(parts[4])});
                    mPrefabTeamCaptains.Add(key[i], int.Parse(strCaptain));
                }
                key = null;
            }
        }

        if (PlayerPrefs.HasKey(pid + "team.type.count"))
        {
            int count = PlayerPrefs.GetInt(pid + "team.type.count");
            if (count > 0)
            {
                string strkey = PlayerPrefs.GetString(pid + "team.type.keys");
                string[] key = strkey.Split(',');

                for (int i = 0; i < count; i++)
                {
                    if (mDicTeams.ContainsKey(int.Parse(key[i]))) continue;

                    string strVal = PlayerPrefs.GetString(string.Format(pid + "team.type.{0}", key[i]));
                    string[] parts = strVal.Split(',');
                    List<int> list = new List<int>();
                    list.AddRange(new int[]
					    {
						    int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 
						    int.Parse(parts[3]), int.Parse(parts[4])
					    });
                    mDicTeams.Add(int.Parse(key[i]), list);
                }

                for (int i = 0; i < count; i++)
                {
                    if (mDicCaptains.ContainsKey(int.Parse(key[i]))) continue;
                    // A captain is read only if its key exists, so a scene team without one falls
                    // back to 0 in GetCaptainID.
                    if (PlayerPrefs.HasKey(string.Format(pid + "team.type.captain.{0}", key[i])))
                    {
                        string strVal = PlayerPrefs.GetString(string.Format(pid + "team.type.captain.{0}", key[i]));
                        mDicCaptains.Add(int.Parse(key[i]), int.Parse(strVal));
                    }
                }
                key = null;
            }
        }
    }

    /// <summary> 读取队伍 </summary>
    public int[] GetTeamByType(int sceneType)
    {
        List<int> list;
        // An unknown scene type gets a stored list of five zeros, so later calls and Save see it.
        if (!mDicTeams.TryGetValue(sceneType, out list))
        {
            list = new List<int>();
            list.AddRange(new int[5]);
            mDicTeams.Add(sceneType, list);
        }
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        FellowData data = info.FellowInventory;
        for (int i = 0; i < list.Count; i++)
        {
            // Ids of fellows no longer in the inventory are zeroed in the stored list itself, not
            // only in the copy returned.
            if (list[i] > 0 && data.GetFellow(list[i]) == null)
            {
                list[i] = 0;
            }
        }
        // Only the returned copy is packed; the stored list keeps its slot positions.
        int[] team = list.ToArray();
        TrimTeamData(team);

        return team;
    }

    // 获取队长
    public int GetCaptainID(int sceneType)
    {
        if (mDicCaptains.ContainsKey(sceneType))
        {
            return mDicCaptains[sceneType];
        }
        else
        {
            // 默认是0
            return 0;
        }
    }

    // 获取当前的队伍
    public PlayerActor[] GetTeamPlayerActorByType(int sceneType)
    {
        PlayerActor[] team = new PlayerActor[5];

        int[] teamIds = GetTeamByType(sceneType);

        for (int i = 0; i < team.Length; i++)
        {
            if (teamIds[i] != 0)
            {
                team[i] = mFellowData.GetFellow(teamIds[i]);
            }
        }

        return team;
    }

    /// <summary>
    /// Moves the non-zero ids to the front in their original order, in place. Example: [0,5,0,8,0]
    /// becomes [5,8,0,0,0].
    /// </summary>
    private void TrimTeamData(int[] team)
    {
        for (int i = 0; i + 1 < team.Length; i++)
        {
            int next = i + 1;
            // When the current slot is empty, each later value is pulled in until a non-zero one
            // arrives or the end is reached.
            while (team[i] == 0)
            {
                team[i] = team[next];
                team[next] = 0;
                if (next + 1 < team.Length)
                {
                    next++;
                }
                else
                    break;
            }
        }
    }

    /// <summary> 写入队伍 </summary>
    public void SetTeamByType(int sceneType, int[] team, int captain)
    {
        // The caller's array is packed in place before a list copy of it is stored.
        TrimTeamData(team);

        List<int> saveList = new List<int>();
        saveList.AddRange(team);
        if (!mDicTeams.ContainsKey(sceneType))
        {
            mDicTeams.Add(sceneType, saveList);
        }
        else
        {
            mDicTeams[sceneType] = saveList;
        }

        if (!mDicCaptains.ContainsKey(sceneType))
        {
            mDicCaptains.Add(sceneType, captain);
        }
        else
        {
            mDicCaptains[sceneType] = captain;
        }
    }

    public void SetTeamByType(int sceneType, PlayerActor[] team, int captain)
    {
        // Always five slots: extra actors are ignored, and null or missing ones become 0.
        int[] data = new int[5];
        for (int i = 0; i < data.Length; i++)
        {
            if (i < team.Length && team[i] != null)
            {
                data[i] = team[i].ID;
            }
            else
            {
                data[i] = 0;
            }
        }
        SetTeamByType(sceneType, data, captain);
    }

    public void SetPrefabTeam(string name, int[] teamdata, int captain)
    {
        if (mPrefabTeams.ContainsKey(name))
        {
            mPrefabTeams[name] = teamdata; mPrefabTeamCaptains[name] = captain;
        }
        else
        {
            mPrefabTeams.Add(name, teamdata);
            mPrefabTeamCaptains.Add(name, captain);
        }
        // Raised with the preset name after every set, whether it was new or replaced.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.Ev_E_EmbattlePrefabReprot, name));
    }

    public void RemovePrefabTeam(string name)
    {
        // An unknown name is ignored, and the preset and its captain are removed together.
        if (mPrefabTeams.ContainsKey(name))
        {
            mPrefabTeams.Remove(name);
            mPrefabTeamCaptains.Remove(name);
        }
    }

    public string[] PrefabTeamNames
    {
        get
        {
            // The names follow the dictionary's enumeration order.
            string[] keys = new string[mPrefabTeams.Count];
            mPrefabTeams.Keys.CopyTo(keys, 0);
            return keys;
        }
    }

    public int[] GetPrefabTeamData(string name)
    {
        if (mPrefabTeams.ContainsKey(name))
        {
            return mPrefabTeams[name];
        }

        return null;
    }

    public int GetPrefabTeamCaptain(string name)
    {
        if (mPrefabTeamCaptains.ContainsKey(name))
        {
            return mPrefabTeamCaptains[name];
        }
        return 0;
    }

    /// <summary>
    /// A default name is count + 1, or the next higher number when that name is already taken.
    /// </summary>
    public string CreatePrefabTeam(string name = null)
    {
        // A supplied name must not exist yet, since Add is used below. Example: with presets "1"
        // and "3" the count gives 3, which is taken, so the name becomes "4".
        if (string.IsNullOrEmpty(name))
        {
            int n = mPrefabTeams.Count + 1;
            while (mPrefabTeams.ContainsKey(n.ToString())) n++;
            name = n.ToString();
        }

        // A new preset starts as five empty slots with captain 0.
        mPrefabTeams.Add(name, new int[5]);
        mPrefabTeamCaptains.Add(name, 0);
        return name;
    }
}
