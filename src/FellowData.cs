using System.Collections.Generic;

/// <summary>
/// The local player's fellows (the fellow inventory) by id, kept in display order, and the
/// fellows of the role table the player does not have yet. The server's fellow list fills it
/// (SyncFellowList); rewards and compositions add fellows.
/// </summary>
public class FellowData
{
    private Dictionary<int, PlayerActor> m_Fellows = new Dictionary<int, PlayerActor>();
    private List<PlayerActor> m_AllFellows = new List<PlayerActor>();
    private List<PlayerActor> m_NotHave;

    public bool IsRequesting { get; set; }
    public int SkillPoint { get; set; }
    public long SkillPointLastRefreshTime { get; set; }
    /// <summary>The id of the fellow added last.</summary>
    public int LastAddedActorID { get; private set; }
    /// <summary>Fellows whose experience went past their level cap.</summary>
    public List<int> ExpOverflowFellowIDs { get; private set; }
    /// <summary>Fellow (item) ids still to be shown as newly made peace with.</summary>
    public List<int> AllFellowToPeaceID { get; private set; }

    public FellowData()
    {
        ExpOverflowFellowIDs = new List<int>();
        AllFellowToPeaceID = new List<int>();
    }

    public int Count
    {
        get { return m_AllFellows.Count; }
    }

    /// <summary>
    /// The server's fellow list: one entry per fellow, in PlayerActor's layout.
    /// </summary>
    public void SyncFellowList(JSONObject response)
    {
        IsRequesting = false;
        if (response == null || !response.IsArray)
        {
            return;
        }
        m_Fellows.Clear();
        m_AllFellows.Clear();
        for (int i = 0; i < response.Count; i++)
        {
            // A record parses as a team member's (ParseBaseData): it is free until the team push marks the members.
            PlayerActor fellow = PlayerActor.CreatePlayerActor(response[i]);
            fellow.FellowState = HeroPlayerActor.FELLOW_STATE_FREE;
            AddFellow(fellow);
        }
        Sort();
    }

    public PlayerActor AddFellow(int id)
    {
        PlayerActor fellow = GetFellow(id);
        if (fellow == null)
        {
            fellow = PlayerActor.CreatePlayerActor(id);
            AddFellow(fellow);
        }
        return fellow;
    }

    /// <summary>
    /// Adds a fellow, or puts it in the place of the fellow with its id; it is the local player's from then on.
    /// </summary>
    public void AddFellow(PlayerActor fellow)
    {
        if (fellow == null)
        {
            return;
        }
        fellow.IsLocalPlayerFellow = true;
        PlayerActor old;
        if (m_Fellows.TryGetValue(fellow.ID, out old))
        {
            m_AllFellows[m_AllFellows.IndexOf(old)] = fellow;
        }
        else
        {
            m_AllFellows.Add(fellow);
        }
        m_Fellows[fellow.ID] = fellow;
        LastAddedActorID = fellow.ID;
        m_NotHave = null;
    }

    public PlayerActor GetFellow(int id)
    {
        PlayerActor fellow;
        m_Fellows.TryGetValue(id, out fellow);
        return fellow;
    }

    public bool ContainsID(int id)
    {
        return m_Fellows.ContainsKey(id);
    }

    public List<PlayerActor> GetAllFellow()
    {
        return m_AllFellows;
    }

    /// <summary>
    /// The fellows of the list that are not in a battle team.
    /// </summary>
    public List<PlayerActor> GetNotPrepareFellows(List<PlayerActor> fellows)
    {
        return fellows.FindAll(a => a.FellowState != (int)EnumInfo.PlayerFellowState.FellowInTeam);
    }

    /// <summary>
    /// The fellows standing in one row (a Position_Type).
    /// </summary>
    public PlayerActor[] GetClassifiedFellow(int position)
    {
        return m_AllFellows.FindAll(a => (int)a.PositionRule == position).ToArray();
    }

    /// <summary>
    /// The fellows free to be appointed to a cabin: those not in one.
    /// </summary>
    public int GetFreeFellowNum()
    {
        return m_AllFellows.FindAll(a => a.Cabin == null).Count;
    }

    /// <summary>
    /// Orders the fellows: higher quality first, then more stars, then higher level, then lower id.
    /// </summary>
    public void Sort()
    {
        m_AllFellows.Sort(Compare);
    }

    /// <summary>
    /// The role table's fellows the player does not have, in row position (0 for all rows).
    /// </summary>
    public List<PlayerActor> GetAllFellowNotHave(int position)
    {
        if (m_NotHave == null)
        {
            m_NotHave = new List<PlayerActor>();
            Dictionary<int, TableBase> roles = DataTableMgr.Instance.GetTableByName("role");
            if (roles != null)
            {
                foreach (int id in roles.Keys)
                {
                    if (!m_Fellows.ContainsKey(id))
                    {
                        m_NotHave.Add(PlayerActor.CreatePlayerActor(id));
                    }
                }
            }
            SortUnHaveFellow();
        }
        return position == 0 ? m_NotHave : m_NotHave.FindAll(a => (int)a.PositionRule == position);
    }

    /// <summary>
    /// Orders the fellows not had yet: nearest to being composed first (most soul of what it needs).
    /// </summary>
    public void SortUnHaveFellow()
    {
        if (m_NotHave == null)
        {
            return;
        }
        m_NotHave.Sort((a, b) =>
        {
            float ra = a.SoulToFellow > 0 ? (float)a.Soul / a.SoulToFellow : 0f;
            float rb = b.SoulToFellow > 0 ? (float)b.Soul / b.SoulToFellow : 0f;
            return ra != rb ? rb.CompareTo(ra) : Compare(a, b);
        });
    }

    /// <summary>
    /// The fellows not had yet whose soul is enough to compose them.
    /// </summary>
    public List<PlayerActor> GetFellowsNotHavaButSoulEnough()
    {
        return GetAllFellowNotHave(0).FindAll(a => a.SoulToFellow > 0 && a.Soul >= a.SoulToFellow);
    }

    public int GetAllFellowCountFromTable()
    {
        Dictionary<int, TableBase> roles = DataTableMgr.Instance.GetTableByName("role");
        return roles == null ? 0 : roles.Count;
    }

    /// <summary>
    /// Asks the server for the fellow list; its answer is synced and MESSAGEBACK_FELLOW_RESPONSE_FELLOWLIST sent.
    /// </summary>
    public void RequestFellowList()
    {
        IsRequesting = true;
        GameMgr.Instance.rpc.Call("get_fellow_list", null, (response) =>
        {
            if (response != null && response.Count > 1 && (int)response[0].n == 0)
            {
                SyncFellowList(response[1]);
            }
            IsRequesting = false;
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameGlobal.MESSAGEBACK_RETURN.MESSAGEBACK_FELLOW_RESPONSE_FELLOWLIST, response == null ? -1 : (int)response[0].n));
        });
    }

    /// <summary>
    /// Composes a fellow from its soul; 0 when asked, -1 when the soul is not enough or it is had. The answer is
    /// sent as EID_UI_FELLOW_GET, which the fellow list and the bag wait on.
    /// </summary>
    public int RequestAddFellow(int id)
    {
        if (ContainsID(id))
        {
            return -1;
        }
        PlayerActor actor = GetAllFellowNotHave(0).Find(a => a.ID == id);
        if (actor == null || actor.Soul < actor.SoulToFellow)
        {
            return -1;
        }
        GameMgr.Instance.rpc.Call("add_fellow", new object[] { id }, (response) =>
        {
            int result = response == null ? -1 : (int)response[0].n;
            if (result == 0)
            {
                AddFellow(id);
                Sort();
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_FELLOW_GET, result));
        });
        return 0;
    }

    /// <summary>
    /// After the player levels up, fellows that level with the player are asked for again.
    /// </summary>
    public void RequestAutoLevelUpFellowList()
    {
        RequestFellowList();
    }

    public void Dispose()
    {
        m_Fellows.Clear();
        m_AllFellows.Clear();
        m_NotHave = null;
        ExpOverflowFellowIDs.Clear();
        AllFellowToPeaceID.Clear();
        IsRequesting = false;
    }

    private static int Compare(PlayerActor a, PlayerActor b)
    {
        if (a.Quality != b.Quality)
        {
            return b.Quality.CompareTo(a.Quality);
        }
        if (a.Star != b.Star)
        {
            return b.Star.CompareTo(a.Star);
        }
        if (a.Level != b.Level)
        {
            return b.Level.CompareTo(a.Level);
        }
        return a.ID.CompareTo(b.ID);
    }
}
