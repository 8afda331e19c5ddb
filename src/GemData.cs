using System.Collections.Generic;

/// <summary>
/// The local player's gems (treasures) by their unique id, and the gem fragments by item id.
/// The server's treasure list fills it (SyncGemInfo); rewards and upgrades add and remove gems.
/// </summary>
public class GemData
{
    private Dictionary<long, GemItem> m_Gems = new Dictionary<long, GemItem>();
    private List<GemItem> m_AllGems = new List<GemItem>();
    private Dictionary<int, int> m_Fragments = new Dictionary<int, int>();
    private bool m_Sorted;

    public bool IsRequesting { get; set; }

    /// <summary>Free draws left in the treasure box.</summary>
    public int BoxFreeCnt { get; set; }

    /// <summary>
    /// Every gem, the best first (higher quality, then higher level, then lower item id).
    /// </summary>
    public List<GemItem> AllGems
    {
        get
        {
            if (!m_Sorted)
            {
                m_AllGems.Sort(Compare);
                m_Sorted = true;
            }
            return m_AllGems;
        }
    }

    /// <summary>
    /// The gems the upgrade guide offers: those no fellow wears, the best first.
    /// </summary>
    public List<GemItem> AllGemGuide
    {
        get { return GetAllGemsNotWear(); }
    }

    /// <summary>
    /// The server's treasure list: one entry per gem, in GemItem's layout.
    /// </summary>
    public void SyncGemInfo(JSONObject response)
    {
        if (response == null || !response.IsArray)
        {
            return;
        }
        m_Gems.Clear();
        m_AllGems.Clear();
        for (int i = 0; i < response.Count; i++)
        {
            AddGem(new GemItem(response[i]), false);
        }
        m_Sorted = false;
        IsRequesting = false;
    }

    /// <summary>
    /// Adds a gem, or puts it in the place of the gem with its unique id.
    /// </summary>
    public void AddGem(GemItem gem, bool sort = true)
    {
        if (gem == null)
        {
            return;
        }
        GemItem old;
        if (m_Gems.TryGetValue(gem.GemID, out old))
        {
            m_AllGems.Remove(old);
        }
        m_Gems[gem.GemID] = gem;
        m_AllGems.Add(gem);
        m_Sorted = false;
        if (sort)
        {
            m_AllGems.Sort(Compare);
            m_Sorted = true;
        }
    }

    public void RemoveGem(long gemId)
    {
        GemItem gem;
        if (m_Gems.TryGetValue(gemId, out gem))
        {
            m_Gems.Remove(gemId);
            m_AllGems.Remove(gem);
        }
    }

    public GemItem GetGem(long gemId)
    {
        GemItem gem;
        m_Gems.TryGetValue(gemId, out gem);
        return gem;
    }

    public List<GemItem> GetAllGemsNotWear()
    {
        return AllGems.FindAll(g => g.WearFellow == 0);
    }

    /// <summary>
    /// The gems that can be used up to upgrade gem gemId: unworn gems of item itemId, the gem itself left out.
    /// </summary>
    public List<GemItem> GetCanUseGems(long gemId, int itemId)
    {
        return AllGems.FindAll(g => g.ID == itemId && g.WearFellow == 0 && g.GemID != gemId);
    }

    public int GetCanUseGemCount(long gemId, int itemId)
    {
        return GetCanUseGems(gemId, itemId).Count;
    }

    /// <summary>
    /// Sets how many fragments of an item the player has; none removes it.
    /// </summary>
    public void SetFragment(int itemId, int count)
    {
        if (count > 0)
        {
            m_Fragments[itemId] = count;
        }
        else
        {
            m_Fragments.Remove(itemId);
        }
    }

    /// <summary>
    /// The item IDs of the gems whose fragments the player has (each fragment's gem in treasure_fragment).
    /// </summary>
    public int[] FragmentGem
    {
        get
        {
            List<int> ids = new List<int>();
            foreach (int fragment in m_Fragments.Keys)
            {
                TreasureFragmentTable table = DataTableMgr.Instance.GetTreasureFragmentTable(fragment);
                if (table != null && !ids.Contains(table.ItemID))
                {
                    ids.Add(table.ItemID);
                }
            }
            return ids.ToArray();
        }
    }

    public int GetFragmentCount(int itemId)
    {
        int count;
        return m_Fragments.TryGetValue(itemId, out count) ? count : 0;
    }

    /// <summary>
    /// The fragments of gem item gemItemId (treasure_fragment_array) the player has, one item each with
    /// its count (empty when none).
    /// </summary>
    public List<FragmentItem> GetFragment(int gemItemId)
    {
        List<FragmentItem> list = new List<FragmentItem>();
        TreasureFragmentArrayTable table = DataTableMgr.Instance.GetTreasureFragmentArrayTable(gemItemId);
        for (int i = 0; table != null && i < table.Fragments.Count; i++)
        {
            int count = GetFragmentCount(table.Fragments[i]);
            if (count > 0)
            {
                FragmentItem item = new FragmentItem(table.Fragments[i]);
                item.Count = count;
                list.Add(item);
            }
        }
        return list;
    }

    public void ResetSorted()
    {
        m_Sorted = false;
    }

    public void ResetGemItemsSort()
    {
        m_AllGems.Sort(Compare);
        m_Sorted = true;
    }

    /// <summary>
    /// The unworn gems as inventory items, in the order AllGems keeps.
    /// </summary>
    public List<InventoryItem> SortGemItemForInventory()
    {
        List<InventoryItem> list = new List<InventoryItem>();
        foreach (GemItem gem in GetAllGemsNotWear())
        {
            list.Add(new InventoryItem(gem.ID, gem.Type, 1, 0L, gem.GemID, gem.IsNew));
        }
        return list;
    }

    /// <summary>Whether any gem is worn by no fellow.</summary>
    public bool HaveUnEquipedGem
    {
        get { return GetAllGemsNotWear().Count > 0; }
    }

    /// <summary>The items the treasure view previews; the data that opens the view sets them.</summary>
    public VirtualItem[] PreView { get; set; }

    /// <summary>
    /// What melting the gems gives: their resolve materials, one item per id with the counts added up.
    /// </summary>
    public List<VirtualItem> GetMeltMeterials(List<GemItem> gems)
    {
        List<VirtualItem> list = new List<VirtualItem>();
        for (int i = 0; gems != null && i < gems.Count; i++)
        {
            List<VirtualItem> materials = gems[i].ResolveMaterial;
            for (int j = 0; materials != null && j < materials.Count; j++)
            {
                VirtualItem sum = list.Find(v => v.ID == materials[j].ID && v.Type == materials[j].Type);
                if (sum == null)
                {
                    list.Add(VirtualItem.Creator(materials[j].ID, materials[j].Type, materials[j].Count));
                }
                else
                {
                    sum.Count += materials[j].Count;
                }
            }
        }
        return list;
    }

    /// <summary>Whether the player holds every fragment of gem item gemItemId.</summary>
    public bool CanCompoundFragment(int gemItemId)
    {
        int[] fragments = new GemItem(gemItemId, 0, 0).Fragment;
        if (fragments == null || fragments.Length == 0)
        {
            return false;
        }
        for (int i = 0; i < fragments.Length; i++)
        {
            if (GetFragmentCount(fragments[i]) <= 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Asks for the fragments held; the reply ([result, [[itemId, count], ...]]) sets them and
    /// raises PLAYER_FRAGMENTINFO_GET with the result. 1 while another gem request waits.
    /// </summary>
    public int RequestFragmentInfo()
    {
        if (IsRequesting) return 1;
        IsRequesting = true;
        GameMgr.Instance.rpc.DesCall("treasure_fragment_info", new object[0], OnRequestFragmentInfo);
        return 0;
    }

    private void OnRequestFragmentInfo(JSONObject response)
    {
        IsRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            m_Fragments.Clear();
            JSONObject list = response[1];
            for (int i = 0; list != null && i < list.Count; i++)
            {
                SetFragment((int)list[i][0].n, (int)list[i][1].n);
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.PLAYER_FRAGMENTINFO_GET, result));
    }

    /// <summary>
    /// Melts the gems; the reply ([result, [changed items [type, id, count]]]) removes them, hands
    /// out the materials and raises PLAYER_GEM_MELT with the result. 1 while another gem request waits.
    /// </summary>
    public int RequestGemItemMelt(List<long> gemIds)
    {
        if (IsRequesting) return 1;
        IsRequesting = true;
        m_MeltGems = gemIds;
        GameMgr.Instance.rpc.DesCall("treasure_melt", new object[] { gemIds.ToArray() }, OnRequestGemItemMelt);
        return 0;
    }

    private List<long> m_MeltGems;

    private void OnRequestGemItemMelt(JSONObject response)
    {
        IsRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            for (int i = 0; m_MeltGems != null && i < m_MeltGems.Count; i++)
            {
                RemoveGem(m_MeltGems[i]);
            }
            ReceiveChangedItems(response[1]);
        }
        m_MeltGems = null;
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.PLAYER_GEM_MELT, result));
    }

    /// <summary>
    /// Combines gem item gemItemId from its fragments; the reply ([result, [changed items]]) uses
    /// one of each fragment, hands out the gem and raises event 170 (the fragment page's combine
    /// event) with the result. 1 while another gem request waits.
    /// </summary>
    public int RequestCompoundFragment(int gemItemId)
    {
        if (IsRequesting) return 1;
        IsRequesting = true;
        m_CompoundGem = gemItemId;
        GameMgr.Instance.rpc.DesCall("treasure_combine", new object[] { gemItemId }, OnRequestCompoundFragment);
        return 0;
    }

    private int m_CompoundGem;

    private void OnRequestCompoundFragment(JSONObject response)
    {
        IsRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            int[] fragments = new GemItem(m_CompoundGem, 0, 0).Fragment;
            for (int i = 0; fragments != null && i < fragments.Length; i++)
            {
                SetFragment(fragments[i], GetFragmentCount(fragments[i]) - 1);
            }
            ReceiveChangedItems(response[1]);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GEM_CONBINE_FRAGMENT, result));
    }

    /// <summary>
    /// The changed items as the reward readers take them ([type, id, total, extra...]): a gem ([3, id, 1, uid,
    /// level]) joins the gems, a fragment sets its count, money its total.
    /// </summary>
    private static void ReceiveChangedItems(JSONObject items)
    {
        if (items != null)
        {
            RewardProcess.ProcessJsonRewardNotShow(items);
        }
    }

    public void Dispose()
    {
        foreach (GemItem gem in m_AllGems)
        {
            gem.Dispose();
        }
        m_Gems.Clear();
        m_AllGems.Clear();
        m_Fragments.Clear();
        BoxFreeCnt = 0;
        IsRequesting = false;
    }

    private static int Compare(GemItem a, GemItem b)
    {
        if (a.Quality != b.Quality)
        {
            return b.Quality.CompareTo(a.Quality);
        }
        if (a.Level != b.Level)
        {
            return b.Level.CompareTo(a.Level);
        }
        return a.ID.CompareTo(b.ID);
    }
}
