/*
 * Builds and caches an index over the function_jump table as a lazily created singleton. Each row
 * with a non-null argument list maps its row id to the listed scene ids, and each scene id maps
 * back to the first row that lists it. Lookups in either direction return 0 when nothing matches.
 * UnLockItem objects are created per map id on first request and then reused. Dispose disposes
 * every cached item, clears the maps and drops the instance, so the next access rebuilds
 * everything from the table.
 */
using System.Collections.Generic;

public class UnLockData
{
    private static UnLockData mInstance;
    private Dictionary<int, List<int>> mMapID2SceneIDs;
    private Dictionary<int, int> mSceneID2MapID;

    private Dictionary<int, UnLockItem> mUnLockItems;
    private UnLockData()
    {
        mMapID2SceneIDs = new Dictionary<int, List<int>>();
        mSceneID2MapID = new Dictionary<int, int>();
        mUnLockItems = new Dictionary<int, UnLockItem>();
        ConfigUnLockItemIndex();
    }

    public static UnLockData Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UnLockData();
            }

            return mInstance;
        }
    }

    public static void Dispose()
    {
        if (mInstance != null)
        {
            mInstance.mMapID2SceneIDs.Clear();
            mInstance.mMapID2SceneIDs = null;
            mInstance.mSceneID2MapID.Clear();
            mInstance.mSceneID2MapID = null;

            if (mInstance.mUnLockItems != null)
            {
                foreach (KeyValuePair<int, UnLockItem> itr in mInstance.mUnLockItems)
                {
                    itr.Value.Dispose();
                }
                mInstance.mUnLockItems.Clear();
                mInstance.mUnLockItems = null;
            }
            mInstance = null;
        }
    }

    void ConfigUnLockItemIndex()
    {
        Dictionary<int, TableBase> table = DataTableMgr.Instance.GetTableByName("function_jump");
        if (table == null)
        {
            // If the table is missing, both maps stay empty, so the id lookups return 0 and the
            // scene-based item lookup returns null.
            return;
        }

        foreach (KeyValuePair<int, TableBase> itr in table)
        {
            int id = itr.Key;
            FunctionJumpTable tb = (FunctionJumpTable)itr.Value;

            if (tb.FunctionArgument != null)
            {
                // The row id is the key of the source table, so it is unique and this Add cannot
                // collide. The list itself is stored, not copied.
                mMapID2SceneIDs.Add(id, tb.FunctionArgument);
                for (int i = 0; i < tb.FunctionArgument.Count; i++)
                {
                    int sceneId = tb.FunctionArgument[i];
                    // The first row to list a scene keeps it. For example, if scene 7 appears in
                    // rows 2 and 5, it maps to 2.
                    if (!mSceneID2MapID.ContainsKey(sceneId))
                    {
                        mSceneID2MapID.Add(sceneId, id);
                    }
                }
            }
        }
    }

    public int GetSceneIDByMapID(int mapID)
    {
        if (mMapID2SceneIDs.ContainsKey(mapID))
        {
            // Returns the first scene of the row. A row with an empty argument list would throw
            // here.
            return mMapID2SceneIDs[mapID][0];
        }
        return 0;
    }

    public int GetMapIDBySceneID(int sceneId)
    {
        int mapID;
        if( !mSceneID2MapID.TryGetValue(sceneId, out mapID) )
        {
            mapID = 0;
        }
        return mapID;
    }

    /// <summary>
    /// An unknown scene returns null instead of creating an item. A known scene goes through the
    /// cached map-id lookup.
    /// </summary>
    public UnLockItem GetUnLockItemBySceneID(int sceneid)
    {
        if (mSceneID2MapID.ContainsKey(sceneid))
        {
            int mapID = mSceneID2MapID[sceneid];
            UnLockItem item = GetUnLockItemByMapID(mapID);
            return item;
        }
        return null;
    }

    /// <summary>
    /// The map id is not checked against the table, so any id gets a new UnLockItem, which stays
    /// cached until Dispose.
    /// </summary>
    public UnLockItem GetUnLockItemByMapID(int mapID)
    {
        if (!mUnLockItems.ContainsKey(mapID))
        {
            UnLockItem item = new UnLockItem(mapID);
            if (item != null)
            {
                mUnLockItems.Add(mapID, item);
            }
            return item;
        }
        return mUnLockItems[mapID];
    }
}
