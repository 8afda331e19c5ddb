/*
 * Builds, once in the static constructor, a map from shop type to its refresh costs and refresh
 * times. For every key of the "shop_refresh" table set it reads that shop's refresh table and
 * appends one cost per refresh step: currency type 1 from FirstRefreshCost and type 2 from
 * SecondRefreshCost. It then appends the RefreshTime values from the shop table. A shop type
 * enters Shop only if at least one of the two tables exists. Callers read GetCurrencyCost with a
 * currency type and a refresh count.
 */
using System.Collections.Generic;
public static class ShopCostInfo
{
    // 商店花费信息
    public static Dictionary<int, ShopCost> Shop = new Dictionary<int, ShopCost>();

    // 类型和费用对应关系
    // 货币类型在货币表中
    public class ShopCost
    {
        /// <summary>
        /// ConfigShopCostInfo passes the literals 1 and 2 as currency types, the same values as
        /// REFRESH_TYPE_ITME and REFRESH_TYPE_DIAMOND.
        /// </summary>
        public const int REFRESH_TYPE_FREE = 0;
        public const int REFRESH_TYPE_ITME = 1;
        public const int REFRESH_TYPE_DIAMOND = 2;

        // 商店最大刷新次数
        public int MaxRefreshTimes;

        // 和道具的对应关系
        Dictionary<int, List<ItemData>> mRefreshCost;
        public List<int> RefreshTime;

        public ShopCost()
        {
            mRefreshCost = new Dictionary<int, List<ItemData>>();
            RefreshTime = new List<int>();
        }

        public ItemData GetCurrencyCost(int type, int refreshCount)
        {
            List<ItemData> cosstData = null;
            if (mRefreshCost.TryGetValue(type, out cosstData))
            {
                // Counts past the end reuse the last cost: with three entries, refreshCount 5
                // returns index 2.
                if (refreshCount < cosstData.Count)
                {
                    return cosstData[refreshCount];
                }
                return cosstData[cosstData.Count - 1];
            }
            return null;
        }

        /// <summary>
        /// Each call appends, so a cost's index is its order of addition for that type; the first
        /// cost for a type creates its list.
        /// </summary>
        public void SetCurrency(int type, ItemData cost)
        {
            List<ItemData> cosstData = null;
            if (mRefreshCost.TryGetValue(type, out cosstData))
            {
                cosstData.Add(cost);
            }
            else
            {
                cosstData = new List<ItemData>();
                cosstData.Add(cost);
                mRefreshCost.Add(type, cosstData);
            }
        }
    }

    static ShopCostInfo()
    {
        ConfigShopCostInfo();
    }

    private static void ConfigShopCostInfo()
    {
        Dictionary<int, TableBase> SRS = DataTableMgr.Instance.GetTableByName("shop_refresh");

        foreach (var d in SRS)
        {
            int shopType = d.Key;
            ShopCost Cost = null;
            ShopRefreshTable table = DataTableMgr.Instance.GetShopRefreshTable(shopType);
            if (table != null)
            {
                Cost = new ShopCost();
                Dictionary<int, ShopRefreshTable.stShopRefreshParam> Params = table.data;
                foreach (var p in Params)
                {
                    ShopRefreshTable.stShopRefreshParam para = p.Value;
                    // When a step has no FirstRefreshCost entry, ItemData(1, 1, 0) is stored
                    // instead, so each step still adds exactly one entry and the index keeps
                    // matching the step. Only element 0 of the array is used.
                    ItemData cost = new ItemData(1, 1, 0);
                    if (para.FirstRefreshCost.Length > 0)
                        cost = para.FirstRefreshCost[0];

                    Cost.SetCurrency(1, cost);

                    cost = new ItemData(1, 1, 0);
                    if (para.SecondRefreshCost.Length > 0)
                        cost = para.SecondRefreshCost[0];

                    Cost.SetCurrency(2, cost);
                }
            }
            ShopTable shopTable = DataTableMgr.Instance.GetShopTable(shopType);
            if (shopTable != null)
            {
                // A shop with only a shop table still gets a ShopCost, with empty cost lists and
                // just its refresh times.
                if (Cost == null)
                {
                    Cost = new ShopCost();
                }
                 
                foreach (int time in shopTable.RefreshTime)
                {
                    Cost.RefreshTime.Add(time);
                }
            }

            if (Cost != null)
            {
                Shop.Add(shopType, Cost);
            }
        }

    }
}
